using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Win screen: counts the time left down in steps and adds the points each step, so the final score
/// is points times seconds left.
/// </summary>
public class YouWonGameControler : MonoBehaviour
{
    [SerializeField]
    private float wait = 8f;

    private Text textUserTime;
    private Text textScore;
    private int intPoints;
    private int intTime;

    void Awake()
    {
        //On récupère et affiche les données du partie
        int intHighScore = 0;
        intPoints = PlayerPrefs.GetInt("dravotor_userscore");
        intTime = PlayerPrefs.GetInt("dravotor_usertime");
        intHighScore = PlayerPrefs.GetInt("dravotor_highscore");

        GameObject.Find("TextUserPoints").GetComponent<Text>().text = "Your points : " + intPoints.ToString() + " pts";
        textUserTime = GameObject.Find("TextUserTime").GetComponent<Text>();
        textUserTime.text = "Time left : " + string.Format("{0:00}:{1:00}", (intTime / 60) % 60, intTime % 60);
        GameObject.Find("TextHighScore").GetComponent<Text>().text = "Highscore : " + intHighScore.ToString() + " pts";
        textScore = GameObject.Find("TextScore").GetComponent<Text>();
        textScore.text = "Your score : 0 pts";
    }
    // Start is called before the first frame update
    void Start()
    {
        //On transform au coroutine
        StartCoroutine(LoadMenu());
    }

    //coroutine pour aller sur la scene 'Menu'
    IEnumerator LoadMenu()
    {
        //On attend x seconds
        int intDecrementation = intTime;
        int intScore = 0;
        // Each 0.1 s step uses one second, e.g. 30 s left and 450 points give 3 s of counting and
        // a final 13500.
        for (int i = 0; i < intTime; i++)
        {
            yield return new WaitForSeconds(0.1f);
            // Counting time is taken from the total wait so the scene lasts about 8 s unless
            // counting takes longer.
            wait -= 0.1f;
            intDecrementation--;
            textUserTime.text = "Time left : " + string.Format("{0:00}:{1:00}", (intDecrementation / 60) % 60, intDecrementation % 60);
            textScore.text = "Your score : " + (intScore += intPoints).ToString() + " pts";
        }

        textScore.text = "Your score : " + intScore.ToString() + " pts";

        //On attend x seconds
        if (wait > 0)
        {
            yield return new WaitForSeconds(wait);
        }

        //On charge la scene 'Menu'
        SceneManager.LoadScene("Menu");
    }
}
