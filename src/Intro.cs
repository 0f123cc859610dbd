/*
 * Plays an intro cutscene of three birds. Start records each bird's starting position and scale,
 * and enabling the object starts the birthday sound when sounds are on. BirdGoAway1 and
 * BirdGoAway2 fly the birds off-screen and then park and hide them. OpenScene fades the intro
 * sound out through SoundFadeOut, then hands over to the home scene through GameSettings and the
 * camera's FadeInOut component. BirdGoAway1, BirdGoAway2 and OpenScene are not called from within
 * this class.
 */
using UnityEngine;

public class Intro : MonoBehaviour {

	public GameObject bird1, bird2, bird3;
	public GameObject feathers;
	public GameObject sceneHome;
	public AudioSource introSound;
	public AudioSource caosSound;
	public AudioSource birthdaySound;

	private Vector3 bird1OriginPos;
	private Vector3 bird2OriginPos;
	private Vector3 bird3OriginPos;
	private Vector3 bird1OriginScale;
	private Vector3 bird2OriginScale;
	private Vector3 bird3OriginScale;

	// Use this for initialization
	void Start () {
		// BirdGoAway2 restores these values, so they must be read here before any flight moves the
		// birds.
		bird1OriginPos = bird1.transform.position;
		bird2OriginPos = bird2.transform.position;
		bird3OriginPos = bird3.transform.position;

		bird1OriginScale = bird1.transform.localScale;
		bird2OriginScale = bird2.transform.localScale;
		bird3OriginScale = bird3.transform.localScale;

	}

	void OnEnable()
	{
		if(GameSettings.sounds)
		   birthdaySound.Play ();
	}

	void BirdGoAway1()
	{
		bird1.SetActive (true);
		bird2.SetActive (true);
		bird3.SetActive (true);

		feathers.SetActive (true);

		if (GameSettings.sounds) {
			birthdaySound.Stop ();
			caosSound.Play ();
			introSound.volume = 1;
			introSound.Play ();
		}
		// Each bird flies to its own target in about 2 s. It is then parked left of view at x = -7
		// with scale 1.3 and hidden, ready for the next flight.
		LeanTween.move (bird1, new Vector3(6f, 6f, 0f), 2.1f).setOnComplete (() => {
			bird1.transform.position = new Vector3(-7f, 2f, 0f);
			bird1.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
			bird1.SetActive (false);
		});
		LeanTween.move (bird2, new Vector3(2f, 8f, 0f), 1.8f).setOnComplete (() => {
			bird2.transform.position = new Vector3(-7f, 3.5f, 0f);
			bird2.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
			bird2.SetActive (false);
		});
		LeanTween.move (bird3, new Vector3(6f, 4f, 0f), 2f).setOnComplete (() => {
			bird3.transform.position = new Vector3(-7f, 3f, 0f);
			bird3.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
			bird3.SetActive (false);
		});

	}

	void BirdGoAway2()
	{
		bird1.SetActive (true);
		bird2.SetActive (true);
		bird3.SetActive (true);

		// Only x is tweened, to 6, with staggered durations of 3.1, 3.4 and 2.7 s. Afterwards each
		// bird returns to the pose saved in Start.
		LeanTween.moveX (bird1, 6, 3.1f).setOnComplete (() => {
			bird1.transform.position = bird1OriginPos;
			bird1.transform.localScale = bird1OriginScale;
			bird1.SetActive (false);
		});
		LeanTween.moveX (bird2, 6f, 3.4f).setOnComplete (() => {
			bird2.transform.position = bird2OriginPos;
			bird2.transform.localScale = bird2OriginScale;
			bird2.SetActive (false);
		});
		LeanTween.moveX (bird3, 6f, 2.7f).setOnComplete (() => {
			bird3.transform.position = bird3OriginPos;
			bird3.transform.localScale = bird3OriginScale;
			bird3.SetActive (false);
		});
	}

	void OpenScene()
	{
		// Drives SoundFadeOut from 1 to 0 over 2 s. The scene switch waits for the completion
		// callback, so the sound has faded first.
		LeanTween.value (gameObject, SoundFadeOut, 1f, 0f, 2f).setOnComplete(() => {
			
			feathers.SetActive(false);
			GameSettings.scene = sceneHome;
			GameSettings.PlayIntro(1);
			Camera.main.GetComponent<FadeInOut>().enabled = true;

		});
	}

	void SoundFadeOut(float value)
	{
		// With sounds off the volume is left alone, matching BirdGoAway1, which starts the intro
		// sound only when sounds are on.
		if(GameSettings.sounds)
		    introSound.volume = value;
	}
}
