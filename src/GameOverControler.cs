using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the game over scene for a fixed delay, then returns to the menu.
/// </summary>
public class GameOverControler : MonoBehaviour
{
    //Variables public
    [SerializeField]
    private float waitForNextLevel = 5f;

    void Start()
    {
        //On transform au coroutine
        StartCoroutine(LoadMenu());
    }

    void Update()
    {

    }

    IEnumerator LoadMenu()
    {
        //On attend x seconds
        yield return new WaitForSeconds(waitForNextLevel);

        //On charge la scene 'Menu'
        SceneManager.LoadScene("Menu");
    }
}
