using UnityEngine;

public class FadeInOut : MonoBehaviour {

	public GameObject overlay;
	public float fadeTime = 0.5f;

	void OnEnable(){
		overlay.SetActive(true);
		LeanTween.alpha(overlay, 1f, fadeTime).setOnComplete(ShowScene);
	}

	// behind the overlay, the scene in GameSettings.scene takes the place of the others
	void ShowScene(){
		foreach(Transform scene in GameSettings.scene.transform.parent){
			scene.gameObject.SetActive(scene.gameObject == GameSettings.scene);
		}
		LeanTween.alpha(overlay, 0f, fadeTime).setOnComplete(() => {
			overlay.SetActive(false);
			enabled = false;
		});
	}
}
