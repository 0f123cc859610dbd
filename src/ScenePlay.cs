/*
 * Runs the gameplay scene. Start prepares a fresh run: it fixes the frame rate, pins a coin
 * collider under the coin icon, resets pause, score and level, and loads the stored coin and
 * electric counts into GameSettings. It also places the trees and starts the wind sound. OnEnable
 * picks a random tip, draws the equipped cap and refreshes the counters each time the scene is
 * shown. Update routes Escape according to GameSettings.state and whichever overlay is visible,
 * while Play, Stop and Break start, stop or cut the scrolling of the trees and tile.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScenePlay : MonoBehaviour {

	

	public GameObject UI;
	public GameObject uiShop;
	public GameObject scoreUI;
	public GameObject sceneHome;
	public GameObject closeButton;
	public GameObject tapButton;
	public GameObject coinUI;

	public GameObject coinCollider;
	public GameObject cap;
	public GameObject parallaxGameObject;
	public GameObject roadUnderbrush;
	public Sprite[] capNumber;
	

	public ParallaxGameObject tile;
	public Trees tree1;
	public Trees tree2;
	public AudioSource windSound;

	public HowToPlay howToPlay;
	public Text electricShockerText;
	public Text coinText;
	public Text tip;
	/// <summary>
	/// Static so other scripts can read the coin icon's world position, which is set in Start.
	/// </summary>
	public static Vector3 coinPos;

    void Start()
    {
        Application.targetFrameRate = 60; // agar frame rate 60 untuk semua perangkat
        // Treats the coin icon's position as screen pixels and converts it to world space; the
        // next line zeroes z so the collider lies on the 2D plane.
        coinPos = Camera.main.ScreenToWorldPoint(coinUI.transform.position);
        coinCollider.transform.position = new Vector3(coinPos.x,coinPos.y, 0);

        // Every run starts unpaused.
        GameSettings.paused = false;

        // Play-time tree layout: tree1 moves to x 1 keeping its y and z, and tree2 goes to x 1.1,
        // y -3.87 with tree1's z, unlike the home-screen x values -1.78 and -1.63 set by
        // SceneHome.
        tree1.GetComponent<SpriteRenderer>().sprite = tree1.sprites[0];
        tree2.GetComponent<SpriteRenderer>().sprite = tree2.sprites[1];
        tree1.transform.position = new Vector3(1f, tree1.transform.position.y, tree1.transform.position.z);
        tree2.transform.position = new Vector3(1.1f, -3.87f, tree1.transform.position.z);

        GameSettings.score = 0; //  game dimulai dari 0
		GameSettings.level = 1; //  game dimulai dari level 1
        // Copies the stored electric and coin counts into the in-memory GameSettings fields used
        // during the run.
        GameSettings.electric = GameSettings.GetElectric();
        GameSettings.coin = GameSettings.GetCoin();


        // Wind starts only when sound is on and it is not already playing.
        if (GameSettings.sounds && !windSound.isPlaying)
        {
            windSound.enabled = true;
            windSound.Play();
        }

        parallaxGameObject.SetActive(true);
        roadUnderbrush.SetActive(false);
    }

	void OnEnable(){
		// Random.Range with int arguments excludes the upper bound, giving 0 to 5, one value per
		// tip, so a tip is always set.
		int rando = Random.Range(0,6);
		if(rando == 0){
			tip.text = "Tip : Protect the bubble with Electric Shocker";
		}else if(rando == 1){
			tip.text = "Tip : Do not panic. Stay focus!";
		}else if(rando == 2){
			tip.text = "Tip : Stay focus and avoid the birds";
		}else if(rando == 3){
			tip.text = "Tip : Shoo the birds out with fruit bombs";
		}else if(rando == 4){
			tip.text = "Tip : Don't fly too high";
		}else if(rando == 5){
			tip.text = "Tip : Get the queen bee to sting the birds";
		}
		// GetInt returns 0 for a missing key, so a new player wears no cap; idCap n shows
		// capNumber[n - 1] (idCap 3 shows capNumber[2]), so capNumber needs eight entries, and
		// values outside 0 to 8 leave the current sprite unchanged.
		int idCap = PlayerPrefs.GetInt("CapActive");

		
		if(idCap == 0){
			cap.GetComponent<SpriteRenderer>().sprite = null;
		}else if(idCap == 1){
			cap.GetComponent<SpriteRenderer>().sprite = capNumber[0];
		}else if(idCap == 2){
			cap.GetComponent<SpriteRenderer>().sprite = capNumber[1];
		}else if(idCap == 3){
			cap.GetComponent<SpriteRenderer>().sprite = capNumber[2];
		}else if(idCap == 4){
			cap.GetComponent<SpriteRenderer>().sprite = capNumber[3];
		}else if(idCap == 5){
			cap.GetComponent<SpriteRenderer>().sprite = capNumber[4];
		}else if(idCap == 6){
			cap.GetComponent<SpriteRenderer>().sprite = capNumber[5];
		}else if(idCap == 7){
			cap.GetComponent<SpriteRenderer>().sprite = capNumber[6];
		}else if(idCap == 8){
			cap.GetComponent<SpriteRenderer>().sprite = capNumber[7];
		}

		// The counters are reread from storage on every enable, so shop purchases show up the next
		// time this scene opens.
		electricShockerText.text = GameSettings.GetElectric().ToString();
		coinText.text = GameSettings.GetCoin().ToString();
    }


    void Update()
    {
        // The Escape checks are independent, so one key release can trigger several of them in the
        // same frame; during play this one opens the pause screen through UIManager, handing it
        // the score UI.
        if (Input.GetKeyUp(KeyCode.Escape) && GameSettings.state == GameSettings.Game.Play)
        {
            UI.GetComponent<UIManager>().Pause(scoreUI);
        }

        // In Home state, Escape first closes an open shop and only otherwise returns to the home
        // scene.
        if (Input.GetKeyUp(KeyCode.Escape) && GameSettings.state == GameSettings.Game.Home && uiShop != null)
        {
            if (uiShop.activeInHierarchy) // jika membuka uiShop, maka escape tidak kemabli ke sceneHome
            {
                uiShop.SetActive(false);
            }
            else
            {
                UI.GetComponent<UIManager>().OpenScene(sceneHome);
            }
        }

        if(closeButton != null) // jika closeButton Null, maka tidak berfungsi
        {
            // Escape while the tutorial close button is visible closes the tutorial.
            if (Input.GetKeyUp(KeyCode.Escape) && closeButton.activeInHierarchy)
            {
                howToPlay.CloseTutorial();
            }
        }
        
        if (tapButton != null)// jika tapButton Null, maka tidak berfungsi
        {
            if (Input.GetKeyUp(KeyCode.Escape) && tapButton.activeInHierarchy)
            {
                // Escape while the tap button is visible ends the run by setting the state to Over
                // before opening the home scene.
                GameSettings.state = GameSettings.Game.Over;
                UI.GetComponent<UIManager>().OpenScene(sceneHome);
            }
        }
        
    }

    /// <summary>
    /// Stop and Play hand control to the Trees and tile components, while Break cancels every
    /// LeanTween tween on those three objects and zeroes their speed directly.
    /// </summary>
    public void Stop(){

		tree1.Stop();
		tree2.Stop();
		tile.Stop();
	}
	
	public void Play(){

		// The state becomes Play before scrolling resumes, so from here on Escape in Update opens
		// the pause screen.
		GameSettings.state = GameSettings.Game.Play;
		tree1.Play();
		tree2.Play();
		tile.Play();
	} 
	
	public void Break(){
		LeanTween.cancel(tree1.gameObject);
		LeanTween.cancel(tree2.gameObject);
		LeanTween.cancel(tile.gameObject);
		tree1.speed = 0;
		tree2.speed = 0;
		tile.speed = 0;
	}
}
