/*
 * Drives the home screen and the hand-off into gameplay. Start bobs the title with a looping
 * LeanTween ping-pong and fills the shop's coin and electric labels from GameSettings. It then
 * branches on GameSettings.state: in Play it pauses the title, fades the camera, silences the menu
 * music and swaps to the play scene and UI while switching itself off; otherwise it resets the two
 * trees and registers itself as GameSettings.scene. OnEnable restores the home visuals each time
 * the object is reactivated, and Update turns Escape into closing the shop or showing an Android
 * exit dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneHome : MonoBehaviour {
	
	public GameObject title;
	public GameObject cloudWhite;
	public GameObject cloudBlack;
	public GameObject background;
	public GameObject foreground;
	public GameObject scenePlay;
	public GameObject UIPlay;
	public GameObject UIHome;
	public GameObject UI;
  public GameObject uiShop;
	public GameObject tree1;
	public GameObject tree2;
	public AudioSource windSound;
    public AudioSource mainSound;
	public Text coinShopText;
	public Text electricShopText;
	void Start () {

		// Moves the title 0.2 units up over 2 seconds and back again, forever; later pause and
		// resume calls address this tween through the title object rather than a tween id.
		LeanTween.moveY(title,title.transform.position.y+0.2f,2f).setEase(LeanTweenType.easeInOutQuad).setLoopPingPong();
		coinShopText.text = GameSettings.GetCoin().ToString();
		electricShopText.text = GameSettings.GetElectric().ToString();

		// Unity runs OnEnable before Start on the first activation, so in this branch Start
		// switches off the home UI and this object that OnEnable has just switched on.
		if(GameSettings.state == GameSettings.Game.Play){

			LeanTween.pause(title);
			Camera.main.GetComponent<FadeInOut>().enabled = true;
			// When sound is on, OnEnable has already started the menu music by this point, so it
			// is turned off here before play begins.
			if(GameSettings.sounds){
				mainSound.enabled = false;
			}
			
			scenePlay.SetActive(true);
			UIPlay.SetActive(true);
			// Once this object is inactive its Update no longer runs, so Escape is handled by the
			// play scene instead.
			gameObject.SetActive(false);
			UIHome.SetActive(false);


		}else{
            // Each tree's Trees component must hold at least two sprites (indexes 0 and 1); tree1
            // keeps its height and depth and only moves to x -1.78, while tree2 gets x -1.63, y
            // -3.87 and tree1's z.
            tree1.GetComponent<SpriteRenderer>().sprite = tree1.GetComponent<Trees>().sprites[0];
            tree2.GetComponent<SpriteRenderer>().sprite = tree2.GetComponent<Trees>().sprites[1];
            tree1.transform.position = new Vector3(-1.78f, tree1.transform.position.y, tree1.transform.position.z);
            tree2.transform.position = new Vector3(-1.63f, -3.87f, tree1.transform.position.z);
			// Records this object as the shared current scene, which happens only outside Play
			// state.
			GameSettings.scene = gameObject;
		}
	}

    /// <summary>
    /// AndroidJavaProxy makes this object implement Java's DialogInterface.OnClickListener, so
    /// Android calls onClick by its Java name when the Yes button is tapped.
    /// </summary>
    private class PositiveButtonListener : AndroidJavaProxy
    {
        private SceneHome mDialog;

        public PositiveButtonListener(SceneHome d) : base("android.content.DialogInterface$OnClickListener")
        {
            mDialog = d;
        }

        /// <summary>
        /// Quits whatever button index arrives in value.
        /// </summary>
        public void onClick(AndroidJavaObject obj, int value)
        {
			Application.Quit();
		}
    }

    /// <summary>
    /// Handler for the No button; its empty onClick lets the dialog close while the game carries
    /// on.
    /// </summary>
    private class NegativeButtonListener : AndroidJavaProxy
    {
        private SceneHome mDialog;

        public NegativeButtonListener(SceneHome d) : base("android.content.DialogInterface$OnClickListener")
        {
            mDialog = d;
        }

        public void onClick(AndroidJavaObject obj, int value)
        {
			
        }
    }

	void Update(){
		// Escape is read on key release; with no shop assigned, this object ignores Escape
		// entirely.
		if (Input.GetKeyUp(KeyCode.Escape) && uiShop != null)
        {
			if (uiShop.activeInHierarchy)
            {
                uiShop.SetActive(false);
            }
			else
            {
				// Gets the running Android activity through Unity's player class; Android dialogs
				// must be built on its UI thread, which is why the builder calls are wrapped in
				// runOnUiThread.
				AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
				activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
				{
					AndroidJavaObject alertDialogBuilder = new AndroidJavaObject("android/app/AlertDialog$Builder", activity);
					alertDialogBuilder.Call<AndroidJavaObject>("setMessage", "Do you really want to exit?");
					// Being cancelable lets the back key or a tap outside dismiss the dialog
					// without quitting.
					alertDialogBuilder.Call<AndroidJavaObject>("setCancelable", true);
					alertDialogBuilder.Call<AndroidJavaObject>("setPositiveButton", "Yes", new PositiveButtonListener(this));
					alertDialogBuilder.Call<AndroidJavaObject>("setNegativeButton", "No", new NegativeButtonListener(this));
					AndroidJavaObject alertDialog = alertDialogBuilder.Call<AndroidJavaObject>("create");
					alertDialog.Call("show");
				}));
			}
        }
	}
	
	void OnEnable(){
		
		// Resumes the title bob that Start paused when the game went straight into play.
		LeanTween.resume(title);
		
		title.SetActive(true);
		cloudBlack.SetActive(true);
		cloudWhite.SetActive(true);
		UIHome.SetActive(true);
		background.SetActive(true);
		foreground.SetActive(true);
        // Same tree reset as in Start, repeated here because Start runs once while OnEnable runs
        // on every return to the home screen.
        tree1.GetComponent<SpriteRenderer>().sprite = tree1.GetComponent<Trees>().sprites[0];
        tree2.GetComponent<SpriteRenderer>().sprite = tree2.GetComponent<Trees>().sprites[1];
        tree1.transform.position = new Vector3(-1.78f, tree1.transform.position.y, tree1.transform.position.z);
        tree2.transform.position = new Vector3(-1.63f, -3.87f, tree1.transform.position.z);
        // Starts the menu music only when sound is on and it is not already playing, so coming
        // back home does not restart the track.
        if (GameSettings.sounds && !mainSound.isPlaying)
        {
            mainSound.enabled = true;
            mainSound.Play();
        }


    }
}
