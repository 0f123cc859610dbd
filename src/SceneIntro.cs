/*
 * On every activation, sets the game state to Intro, starts the intro animator and hides
 * background and foreground.
 */
using UnityEngine;

public class SceneIntro : MonoBehaviour {

	public GameObject background;
	public GameObject foreground;
	public Animator animatorIntro;

	void OnEnable(){

		GameSettings.state = GameSettings.Game.Intro;
		animatorIntro.enabled = true;
		animatorIntro.gameObject.SetActive(true);
		background.SetActive(false);
		foreground.SetActive(false);

	}
}
