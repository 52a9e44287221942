using UnityEngine;

/// <summary>
/// Applies a fixed screen resolution and window mode when the scene starts.
/// </summary>
public class ScreenControler : MonoBehaviour
{
    //Variables public
    [SerializeField]
    private int widthScreen = 800;
    [SerializeField]
    private int HeightScreen = 600;
    [SerializeField]
    private bool notWindowedScreen;

	void Start()
	{
        //On set la résolution du jeu
        Screen.SetResolution(widthScreen, HeightScreen, notWindowedScreen);
	}

    void Update()
    {
        
    }
}
