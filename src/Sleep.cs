/*
 * Turns on the assigned sleep object whenever ShowSleep is invoked.
 */
using UnityEngine;

public class Sleep : MonoBehaviour {

	public GameObject sleep;
	void ShowSleep(){
		sleep.SetActive(true);
	}
}
