/*
 * A component with one public flag and no behaviour of its own.
 */
using UnityEngine;

public class BirdChick : MonoBehaviour {

	public bool nearChicken;
}
