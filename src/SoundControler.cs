using UnityEngine;

/// <summary>
/// Mutes every audio source present at startup when sound is stored as off.
/// </summary>
public class SoundControler : MonoBehaviour
{
    private AudioSource[] audioListe;

    void Awake()
    {
        //On vérifie si le son est activé au lancement du jeu
        if (PlayerPrefs.GetInt("dravotor_sound", 1) == 0)
        {
            //Alors on met en mute toutes les sources audio
            audioListe = FindObjectsOfType<AudioSource>();
            foreach (AudioSource item in audioListe)
            {
                item.mute = true;
            }
        }
    }
}
