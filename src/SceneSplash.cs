/*
 * Starts loading the scene named Main asynchronously as soon as this runs.
 */
using UnityEngine;
using System.Collections;

public class SceneSplash : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		
		AsyncOperation async = Application.LoadLevelAsync("Main");
		yield return async;
	}
}
