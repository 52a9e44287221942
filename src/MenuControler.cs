using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Main menu: play, sound toggle, best score reset and quit, with hover sprites.
/// </summary>
public class MenuControler : MonoBehaviour
{
    //Variables public
    [SerializeField]
    private List<Sprite> spButton = new List<Sprite>();

    //Variables
    private Color changeColor = new Color(0.7843f, 0.5686f, 0.1176f);
    private bool isPlayingSound = true;
    private bool isImgPlayClick;

    void Awake()
    {
        //On affiche le texte de l'application et son numéro de version
        GameObject.Find("TextApplication").GetComponent<Text>().text = Application.productName;
        GameObject.Find("TextVersion").GetComponent<Text>().text = "Version : " + Application.version;

        //On récupère la valeur des sons
        isPlayingSound = PlayerPrefs.GetInt("dravotor_sound", 1) == 0 ? false : true;

        //on change l'image du son
        GameObject.Find("ImgSound").GetComponent<Image>().sprite = isPlayingSound ? spButton[2] : spButton[8];

        //On récupère le highScore dans les 'PlayerPrefs'
        GameObject.Find("TextHighScore").GetComponent<Text>().text = PlayerPrefs.GetInt("dravotor_highscore").ToString();
    }

    public void TextSite_Click()
    {
        //On va sur le site
        Application.OpenURL("www.dravotor.example");
    }

    public void TextSite_MouseOn()
    {
        //On change la couleur du texte
        GameObject.Find("TextSite").GetComponent<Text>().color = Color.blue;
    }

    public void TextSite_MouseOff()
    {
        //On change la couleur du texte
        GameObject.Find("TextSite").GetComponent<Text>().color = changeColor;
    }

    public void ImgPlay_Click()
    {
        //On charger le prochain scene ('Game')
        isImgPlayClick = true;
        SceneManager.LoadScene("Game");
    }
    public void ImgPlay_MouseOn()
    {
        // Once play is clicked hover changes are ignored while the next scene loads.
        if(!isImgPlayClick)
        {
            //On change l'image du button
            GameObject.Find("ImgPlay").GetComponent<Image>().sprite = spButton[1];
        }
    }

    public void ImgPlay_MouseOff()
    {
        if (!isImgPlayClick)
        {
            //On change l'image du button
            GameObject.Find("ImgPlay").GetComponent<Image>().sprite = spButton[0];
        }
    }

    public void ImgSound_Click()
    {
        //On transform 'isPlayingSound'
        isPlayingSound = !isPlayingSound;

        //On change le sprite en fonction si on joue l'audio ou pas
        GameObject.Find("ImgSound").GetComponent<Image>().sprite = isPlayingSound ? spButton[2] : spButton[8];

        //On enregistre cette donnée dans la mémoire
        PlayerPrefs.SetInt("dravotor_sound", isPlayingSound ? 1 : 0);
    }

    public void ImgSound_MouseOn()
    {
        //On change le sprite
        GameObject.Find("ImgSound").GetComponent<Image>().sprite = spButton[3];
    }

    public void ImgSound_MouseOff()
    {
        //On change le sprite en fonction si on joue l'audio ou pas
        GameObject.Find("ImgSound").GetComponent<Image>().sprite = isPlayingSound ? spButton[2] : spButton[8];
    }

    public void ImgReset_Click()
    {
        //On supprime le score dans la mémoire
        PlayerPrefs.SetInt("dravotor_highscore", 0);

        //On supprime le score a l'écran
        GameObject.Find("TextHighScore").GetComponent<Text>().text = "0";
    }

    public void ImgReset_MouseOn()
    {
        //on change le sprite
        GameObject.Find("ImgReset").GetComponent<Image>().sprite = spButton[5];
    }

    public void ImgReset_MouseOff()
    {
        //On change le sprite
        GameObject.Find("ImgReset").GetComponent<Image>().sprite = spButton[4];
    }

    public void ImgQuit_Click()
    {
        //on quitte l'application
        Application.Quit();
    }

    public void ImgQuit_MouseOn()
    {
        //on change le sprite
        GameObject.Find("ImgQuit").GetComponent<Image>().sprite = spButton[7];
    }

    public void ImgQuit_MouseOff()
    {
        //On change le sprite
        GameObject.Find("ImgQuit").GetComponent<Image>().sprite = spButton[6];
    }
}
