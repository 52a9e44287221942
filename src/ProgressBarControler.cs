using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Countdown timer shown as a fill bar and mm:ss text; at zero it ends the game.
/// </summary>
public class ProgressBarControler : MonoBehaviour
{
    //Variables public
    [SerializeField]
    private int startVal = 120;
    [SerializeField]
    private AudioClip sndWarning;

    //Variables
    private Image pbParents;
    private Image pbImage;
    private Text pbText;
    private Color changeColor = new Color(0.7843f, 0.5686f, 0.1176f);
    private CardsControler cardsControler;
    private AudioSource asProgressBar;

    void Awake()
    {
        pbParents = transform.Find("ProgressBar").GetComponent<Image>();
        pbImage = pbParents.transform.Find("ProgressBarColor").GetComponent<Image>();
        pbText = pbImage.transform.Find("ProgressBarText").GetComponent<Text>();
        cardsControler = GetComponent<CardsControler>();
        asProgressBar = GetComponent<AudioSource>();
    }

    void Start()
    {
        pbImage.color = changeColor;
        // Seconds are shown as mm:ss, e.g. 120 gives 02:00.
        pbText.text = string.Format("{0:00}:{1:00}", (startVal / 60) % 60, startVal % 60);
        StartCoroutine(Pause());
    }

    //coroutine pour changer le prochain scene
    IEnumerator Pause()
    {
        // The bar is full at the starting value.
        float maxVal = startVal;
        // One tick per second; the loop ends at zero and triggers the game over scene.
        while (startVal > 0)
        {
            //On ajoute une timer
            yield return new WaitForSeconds(1f);

            //On décrémente la variable maximum
            startVal--;
            pbText.text = string.Format("{0:00}:{1:00}", (startVal / 60) % 60, startVal % 60);

            //On rempli l'image
            pbImage.fillAmount = startVal / maxVal;

            //On change la couleur si la timer atteint 20 secondes
            if (startVal <= 20)
            {
                asProgressBar.PlayOneShot(sndWarning);
                if (startVal % 2 == 0)
                {
                    pbImage.color = Color.red;
                    pbText.color = Color.red;
                }
                else
                {
                    pbImage.color = changeColor;
                    pbText.color = Color.black;
                }
            }
            else
            {
                pbImage.color = changeColor;
            }
        }

        //On charge le scene qu'il y'a eu la fin de la partie
        cardsControler.GameOver();
    }

    /// <summary>
    /// Read when winning; the value counts down while the game runs.
    /// </summary>
    public int GetTimeLeft()
    {
        return startVal;
    }
}
