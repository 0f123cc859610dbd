/*
 * Keeps the settings screen's sound toggle in step with GameSettings.sounds and returns home on
 * Escape. Start and OnEnable show either the sounds object or the off marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneSettings : MonoBehaviour {

    public GameObject sounds;
    public GameObject offMarker;
	public GameObject foreground;
	public GameObject UISettings;
	public GameObject UI;
	public GameObject sceneHome;

    void Start () {

		if(GameSettings.sounds)
        {
			offMarker.SetActive(false);
            sounds.SetActive(true);
        } else
        {
            offMarker.SetActive(true);
            sounds.SetActive(false);
        }
    }

	void OnEnable(){
		foreground.SetActive(false);
		UISettings.SetActive(true);
        if (GameSettings.sounds)
        {
            offMarker.SetActive(false);
            sounds.SetActive(true);
        }
        else
        {
            offMarker.SetActive(true);
            sounds.SetActive(false);
        }
    }
    
    void Update(){
		if(Input.GetKeyUp(KeyCode.Escape)){
			UI.GetComponent<UIManager>().OpenScene(sceneHome);
		}

        // Re-checked every frame, so the sounds object follows a toggle at once, while offMarker
        // changes only on Start or OnEnable.
        if (GameSettings.sounds)
        {
            sounds.SetActive(true);
        }
        else
        {
            sounds.SetActive(false);
        }
	}
}
