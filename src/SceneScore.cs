/*
 * Shows the best recorded score and level on the score screen and returns to the home scene on
 * Escape.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneScore : MonoBehaviour {

	public Text score;
    public Text level;
    public Text chickSaved;
	public GameObject foreground;
	public GameObject UIScore;
	public GameObject UI;
	public GameObject sceneHome;


	void Start () {

		score.text = GameSettings.BestScore().ToString();

        // A best level of 0 is shown as Level-1.
        if (GameSettings.BestLevel() == 0)
        {
            level.text = "Level-" + 1;
        }else level.text = "Level-"+GameSettings.BestLevel().ToString();
        
        
        // Plural only above 1, so a best score of 0 or 1 reads "Chick saved".
        if (GameSettings.BestScore() > 1)
        {
            chickSaved.text = "Chicks saved";
        }else
        {
            chickSaved.text = "Chick saved";
        }
    }

    void OnEnable(){

		foreground.SetActive(false);
		UIScore.SetActive(true);
	}

	void Update(){
		if(Input.GetKeyUp(KeyCode.Escape)){
			UI.GetComponent<UIManager>().OpenScene(sceneHome);
		}
    }
}
