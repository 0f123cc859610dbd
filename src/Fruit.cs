/*
 * Moves a fruit up by speedY units a second and deactivates it once it is off-screen.
 */
using UnityEngine;

public class Fruit : MonoBehaviour {

	public float speedY;

	void Update(){
		transform.Translate(Vector3.up * speedY * Time.deltaTime);
	}

	// back to its pool
	void OnBecameInvisible(){
		gameObject.SetActive(false);
	}
}
