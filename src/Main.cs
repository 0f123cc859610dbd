/*
 * Activates one scene object at startup: the game if play is running or the intro was already
 * seen, otherwise the intro after resetting saved progress.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
    public GameObject sceneIntro;
    public GameObject sceneGame;

    void Start()
    {
        if (GameSettings.state == GameSettings.Game.Play)
            sceneGame.SetActive(true);
        else if (PlayerPrefs.GetInt("PlayIntro") == 0)
        {
            // GetInt returns 0 for a key never set, so a first launch lands here, with energy
            // saved as 1 and all eight caps cleared.
            sceneIntro.SetActive(true);
            GameSettings.SaveElectric(1);
            PlayerPrefs.SetInt("CapActive", 0);
            PlayerPrefsX.SetBool("Cap1", false);
            PlayerPrefsX.SetBool("Cap2", false);
            PlayerPrefsX.SetBool("Cap3", false);
            PlayerPrefsX.SetBool("Cap4", false);
            PlayerPrefsX.SetBool("Cap5", false);
            PlayerPrefsX.SetBool("Cap6", false);
            PlayerPrefsX.SetBool("Cap7", false);
            PlayerPrefsX.SetBool("Cap8", false);
        }
        else
            sceneGame.SetActive(true);

    }
}
