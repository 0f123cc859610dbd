/*
 * OpenScene records the target scene and enables the camera's fader, which swaps scenes behind its
 * overlay. Pause stops time and hides the score.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {

	public void OpenScene(GameObject scene){
		GameSettings.state = GameSettings.Game.Home;
		GameSettings.scene = scene;
		Camera.main.GetComponent<FadeInOut>().enabled = true;
	}

	public void Pause(GameObject scoreUI){
		GameSettings.state = GameSettings.Game.Paused;
		GameSettings.paused = true;
		// A timeScale of 0 makes Time.deltaTime 0, so all movement scaled by it stops.
		Time.timeScale = 0;
		scoreUI.SetActive(false);
	}
}
