/*
 * Runs the shop for eight caps and electric shocker refills, paid with coins kept through
 * GameSettings. Ownership of each cap is read from the PlayerPrefsX bools Cap1 to Cap8, and the
 * equipped cap from the PlayerPrefs int CapActive, where 0 means none; ScenePlay reads the same
 * key to draw the cap. ShowHideIconPrize runs on Start and on every OnEnable to hide the price
 * tags of owned caps and mark the equipped one through Cap. BuyCap buys a cap or, once it is
 * owned, toggles it on and off, and BuyElectric trades coins for one shocker; both save at once
 * and refresh the labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour {

	/// <summary>
	/// Each coinN and capPrizeN pair is the price display for cap N and is hidden once that cap is
	/// owned.
	/// </summary>
	public GameObject coin1,capPrize1;
	public GameObject coin2,capPrize2;
	public GameObject coin3,capPrize3;
	public GameObject coin4,capPrize4;
	public GameObject coin5,capPrize5;
	public GameObject coin6,capPrize6;
	public GameObject coin7,capPrize7;
	public GameObject coin8,capPrize8;
	/// <summary>
	/// Markers for caps 1 to 8; Cap leaves at most one of them active.
	/// </summary>
	public GameObject cap1,cap2,cap3,cap4,cap5,cap6,cap7,cap8;

	public Text coinText;
	/// <summary>
	/// Mirrors the coin balance on the game-over UI, so both labels agree after a purchase.
	/// </summary>
	public Text coinTextGameOverUI;
	public Text electricText;
	/// <summary>
	/// Shows "Not enough coins" after a failed purchase and is cleared on every reopen and every
	/// successful action.
	/// </summary>
	public Text messageText;

	/// <summary>
	/// Both sounds play only when GameSettings.sounds is on.
	/// </summary>
	public AudioSource denySound;
	public AudioSource succesSound;
	void Start () {

		ShowHideIconPrize();
		
	}
	/// <summary>
	/// Runs again on each activation because the owned and equipped caps can change while the shop
	/// is closed.
	/// </summary>
	void OnEnable(){
		ShowHideIconPrize();
	}
	void ShowHideIconPrize(){
		messageText.text = string.Empty;
		// GetInt returns 0 for a missing key, so for a new player no marker is shown.
		Cap(PlayerPrefs.GetInt("CapActive"));
		// The ifs are separate, so every owned cap is handled in one pass; they only hide, so an
		// unowned cap's price objects keep whatever state they already have.
		if(PlayerPrefsX.GetBool("Cap1")){
			coin1.SetActive(false);
			capPrize1.SetActive(false);
		}if(PlayerPrefsX.GetBool("Cap2")){
			coin2.SetActive(false);
			capPrize2.SetActive(false);
		}if(PlayerPrefsX.GetBool("Cap3")){
			coin3.SetActive(false);
			capPrize3.SetActive(false);
		}if(PlayerPrefsX.GetBool("Cap4")){
			coin4.SetActive(false);
			capPrize4.SetActive(false);
		}if(PlayerPrefsX.GetBool("Cap5")){
			coin5.SetActive(false);
			capPrize5.SetActive(false);
		}if(PlayerPrefsX.GetBool("Cap6")){
			coin6.SetActive(false);
			capPrize6.SetActive(false);
		}if(PlayerPrefsX.GetBool("Cap7")){
			coin7.SetActive(false);
			capPrize7.SetActive(false);
		}if(PlayerPrefsX.GetBool("Cap8")){
			coin8.SetActive(false);
			capPrize8.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the marker for capNumber and hides the other seven; 0 hides all eight, and values
	/// outside 0 to 8 change nothing. For example, Cap(3) leaves only cap3 active.
	/// </summary>
	void Cap(int capNumber){
		if(capNumber == 0){
			cap1.SetActive(false);
			cap2.SetActive(false);
			cap3.SetActive(false);
			cap4.SetActive(false);
			cap5.SetActive(false);
			cap6.SetActive(false);
			cap7.SetActive(false);
			cap8.SetActive(false);
		}else if(capNumber == 1){
			cap1.SetActive(true);
			cap2.SetActive(false);
			cap3.SetActive(false);
			cap4.SetActive(false);
			cap5.SetActive(false);
			cap6.SetActive(false);
			cap7.SetActive(false);
			cap8.SetActive(false);
		}else if(capNumber == 2){
			cap1.SetActive(false);
			cap2.SetActive(true);
			cap3.SetActive(false);
			cap4.SetActive(false);
			cap5.SetActive(false);
			cap6.SetActive(false);
			cap7.SetActive(false);
			cap8.SetActive(false);
		}else if(capNumber == 3){
			cap1.SetActive(false);
			cap2.SetActive(false);
			cap3.SetActive(true);
			cap4.SetActive(false);
			cap5.SetActive(false);
			cap6.SetActive(false);
			cap7.SetActive(false);
			cap8.SetActive(false);
		}else if(capNumber == 4){
			cap1.SetActive(false);
			cap2.SetActive(false);
			cap3.SetActive(false);
			cap4.SetActive(true);
			cap5.SetActive(false);
			cap6.SetActive(false);
			cap7.SetActive(false);
			cap8.SetActive(false);
		}else if(capNumber == 5){
			cap1.SetActive(false);
			cap2.SetActive(false);
			cap3.SetActive(false);
			cap4.SetActive(false);
			cap5.SetActive(true);
			cap6.SetActive(false);
			cap7.SetActive(false);
			cap8.SetActive(false);
		}else if(capNumber == 6){
			cap1.SetActive(false);
			cap2.SetActive(false);
			cap3.SetActive(false);
			cap4.SetActive(false);
			cap5.SetActive(false);
			cap6.SetActive(true);
			cap7.SetActive(false);
			cap8.SetActive(false);
		}else if(capNumber == 7){
			cap1.SetActive(false);
			cap2.SetActive(false);
			cap3.SetActive(false);
			cap4.SetActive(false);
			cap5.SetActive(false);
			cap6.SetActive(false);
			cap7.SetActive(true);
			cap8.SetActive(false);
		}else if(capNumber == 8){
			cap1.SetActive(false);
			cap2.SetActive(false);
			cap3.SetActive(false);
			cap4.SetActive(false);
			cap5.SetActive(false);
			cap6.SetActive(false);
			cap7.SetActive(false);
			cap8.SetActive(true);
		}
	}

	/// <summary>
	/// Expects 1 to 8; other numbers match no case and do nothing. Prices rise with the number:
	/// 250, 300, 600, 750, 900, 5000, 7500 and 25000 coins, and every case follows the same steps
	/// with its own price and key.
	/// </summary>
	public void BuyCap(int capNumber){
		switch (capNumber){
			case 1:
			// An unowned cap is bought; an owned one is toggled between worn and removed.
			if(!PlayerPrefsX.GetBool("Cap1")){
				if(GameSettings.GetCoin() >= 250){
					// The balance is reloaded from storage before subtracting, so the charge comes
					// from the saved value rather than whatever GameSettings.coin held; 400 saved
					// coins buying cap 1 leaves 150.
					GameSettings.coin = GameSettings.GetCoin();
					GameSettings.coin -= 250;
					GameSettings.SaveCoin(GameSettings.coin);
					// A new cap is recorded and worn at once, replacing any cap that was on.
					GameSettings.SaveCaps(1);
					PlayerPrefs.SetInt("CapActive",1);
					// Both labels show the value read back from storage after saving.
					coinText.text = coinTextGameOverUI.text = GameSettings.GetCoin().ToString();
					messageText.text = string.Empty;
					// Hidden here as well, because ShowHideIconPrize only runs on enable.
					coin1.SetActive(false);
					capPrize1.SetActive(false);
					Cap(1);
					if(GameSettings.sounds){succesSound.Play();}
				}else{
					// With too few coins nothing is saved and the cap stays unowned.
					if(GameSettings.sounds){denySound.Play();}
					messageText.text = "Not enough coins";
				}
			}else{
				// Example: with cap 1 owned and CapActive 3, pressing cap 1 wears it; pressing
				// again while CapActive is 1 sets it to 0, so no cap is worn.
				if(PlayerPrefs.GetInt("CapActive") != 1){
					Cap(1);
					PlayerPrefs.SetInt("CapActive",1);
				}else{
					Cap(0);
					PlayerPrefs.SetInt("CapActive",0);
				}
				
				messageText.text = string.Empty;
			}				
			break;

			case 2:
			if(!PlayerPrefsX.GetBool("Cap2")){
				// Cap 2 costs 300; with 299 coins the deny branch runs.
				if(GameSettings.GetCoin() >= 300){
					GameSettings.coin = GameSettings.GetCoin();
					GameSettings.coin -= 300;
					GameSettings.SaveCoin(GameSettings.coin);
					GameSettings.SaveCaps(2);
					PlayerPrefs.SetInt("CapActive",2);
					coinText.text = coinTextGameOverUI.text = GameSettings.GetCoin().ToString();
					messageText.text = string.Empty;
					coin2.SetActive(false);
					capPrize2.SetActive(false);
					Cap(2);
					if(GameSettings.sounds){succesSound.Play();}
				}else{
					if(GameSettings.sounds){denySound.Play();}
					messageText.text = "Not enough coins";
				}
			}else{
				if(PlayerPrefs.GetInt("CapActive") != 2){
					Cap(2);
					PlayerPrefs.SetInt("CapActive",2);
				}else{
					Cap(0);
					PlayerPrefs.SetInt("CapActive",0);
				}
				messageText.text = string.Empty;
			}
			break;

			case 3:
			if(!PlayerPrefsX.GetBool("Cap3")){
				// Cap 3 costs 600.
				if(GameSettings.GetCoin() >= 600){
					GameSettings.coin = GameSettings.GetCoin();
					GameSettings.coin -= 600;
					GameSettings.SaveCoin(GameSettings.coin);
					GameSettings.SaveCaps(3);
					PlayerPrefs.SetInt("CapActive",3);
					coinText.text = coinTextGameOverUI.text = GameSettings.GetCoin().ToString();
					messageText.text = string.Empty;
					coin3.SetActive(false);
					capPrize3.SetActive(false);
					Cap(3);
					if(GameSettings.sounds){succesSound.Play();}
				}else{
					if(GameSettings.sounds){denySound.Play();}
					messageText.text = "Not enough coins";
				}
			}else{
				if(PlayerPrefs.GetInt("CapActive") != 3){
					Cap(3);
					PlayerPrefs.SetInt("CapActive",3);
				}else{
					Cap(0);
					PlayerPrefs.SetInt("CapActive",0);
				}
				messageText.text = string.Empty;
			}
			break;

			case 4:
			if(!PlayerPrefsX.GetBool("Cap4")){
				// Cap 4 costs 750.
				if(GameSettings.GetCoin() >= 750){
					GameSettings.coin = GameSettings.GetCoin();
					GameSettings.coin -= 750;
					GameSettings.SaveCoin(GameSettings.coin);
					GameSettings.SaveCaps(4);
					PlayerPrefs.SetInt("CapActive",4);
					coinText.text = coinTextGameOverUI.text = GameSettings.GetCoin().ToString();
					messageText.text = string.Empty;
					coin4.SetActive(false);
					capPrize4.SetActive(false);
					Cap(4);
					if(GameSettings.sounds){succesSound.Play();}
				}else{
					if(GameSettings.sounds){denySound.Play();}
					messageText.text = "Not enough coins";
				}
			}else{
				if(PlayerPrefs.GetInt("CapActive") != 4){
					Cap(4);
					PlayerPrefs.SetInt("CapActive",4);
				}else{
					Cap(0);
					PlayerPrefs.SetInt("CapActive",0);
				}
				messageText.text = string.Empty;
			}
			break;

			case 5:
			if(!PlayerPrefsX.GetBool("Cap5")){
				// Cap 5 costs 900.
				if(GameSettings.GetCoin() >= 900){
					GameSettings.coin = GameSettings.GetCoin();
					GameSettings.coin -= 900;
					GameSettings.SaveCoin(GameSettings.coin);
					GameSettings.SaveCaps(5);
					PlayerPrefs.SetInt("CapActive",5);
					coinText.text = coinTextGameOverUI.text = GameSettings.GetCoin().ToString();
					messageText.text = string.Empty;
					coin5.SetActive(false);
					capPrize5.SetActive(false);
					Cap(5);
					if(GameSettings.sounds){succesSound.Play();}
				}else{
					if(GameSettings.sounds){denySound.Play();}
					messageText.text = "Not enough coins";
				}
			}else{
				if(PlayerPrefs.GetInt("CapActive") != 5){
					Cap(5);
					PlayerPrefs.SetInt("CapActive",5);
				}else{
					Cap(0);
					PlayerPrefs.SetInt("CapActive",0);
				}
				messageText.text = string.Empty;
			}
			break;

			case 6:
			if(!PlayerPrefsX.GetBool("Cap6")){
				// Cap 6 costs 5000.
				if(GameSettings.GetCoin() >= 5000){
					GameSettings.coin = GameSettings.GetCoin();
					GameSettings.coin -= 5000;
					GameSettings.SaveCoin(GameSettings.coin);
					GameSettings.SaveCaps(6);
					PlayerPrefs.SetInt("CapActive",6);
					coinText.text = coinTextGameOverUI.text = GameSettings.GetCoin().ToString();
					messageText.text = string.Empty;
					coin6.SetActive(false);
					capPrize6.SetActive(false);
					Cap(6);
					if(GameSettings.sounds){succesSound.Play();}
				}else{
					if(GameSettings.sounds){denySound.Play();}
					messageText.text = "Not enough coins";
				}
			}else{
				if(PlayerPrefs.GetInt("CapActive") != 6){
					Cap(6);
					PlayerPrefs.SetInt("CapActive",6);
				}else{
					Cap(0);
					PlayerPrefs.SetInt("CapActive",0);
				}
				messageText.text = string.Empty;
			}
			break;

			case 7:
			if(!PlayerPrefsX.GetBool("Cap7")){
				// Cap 7 costs 7500.
				if(GameSettings.GetCoin() >= 7500){
					GameSettings.coin = GameSettings.GetCoin();
					GameSettings.coin -= 7500;
					GameSettings.SaveCoin(GameSettings.coin);
					GameSettings.SaveCaps(7);
					PlayerPrefs.SetInt("CapActive",7);
					coinText.text = coinTextGameOverUI.text = GameSettings.GetCoin().ToString();
					messageText.text = string.Empty;
					coin7.SetActive(false);
					capPrize7.SetActive(false);
					Cap(7);
					if(GameSettings.sounds){succesSound.Play();}
				}else{
					if(GameSettings.sounds){denySound.Play();}
					messageText.text = "Not enough coins";
				}
			}else{
				if(PlayerPrefs.GetInt("CapActive") != 7){
					Cap(7);
					PlayerPrefs.SetInt("CapActive",7);
				}else{
					Cap(0);
					PlayerPrefs.SetInt("CapActive",0);
				}
				messageText.text = string.Empty;
			}
			break;

			case 8:
			if(!PlayerPrefsX.GetBool("Cap8")){
				// Cap 8 costs 25000, so a balance of 24999 is refused.
				if(GameSettings.GetCoin() >= 25000){
					GameSettings.coin = GameSettings.GetCoin();
					GameSettings.coin -= 25000;
					GameSettings.SaveCoin(GameSettings.coin);
					GameSettings.SaveCaps(8);
					PlayerPrefs.SetInt("CapActive",8);
					coinText.text = coinTextGameOverUI.text = GameSettings.GetCoin().ToString();
					messageText.text = string.Empty;
					coin8.SetActive(false);
					capPrize8.SetActive(false);
					Cap(8);
					if(GameSettings.sounds){succesSound.Play();}
				}else{
					if(GameSettings.sounds){denySound.Play();}
					messageText.text = "Not enough coins";
				}
			}else{
				if(PlayerPrefs.GetInt("CapActive") != 8){
					Cap(8);
					PlayerPrefs.SetInt("CapActive",8);
				}else{
					Cap(0);
					PlayerPrefs.SetInt("CapActive",0);
				}
				messageText.text = string.Empty;
			}
			break;
		}	
	}

    /// <summary>
    /// The price comes from the caller. The check is &gt;=, so a balance equal to the price
    /// succeeds and ends at zero; 150 coins with a price of 100 leaves 50 coins and one more
    /// shocker.
    /// </summary>
    public void BuyElectric(int price)
    {
        if (GameSettings.GetCoin() >= price)
        {
            if (GameSettings.sounds) { succesSound.Play(); }
            // Both counters are reloaded from storage, changed and saved back, so the in-memory
            // GameSettings fields match storage afterwards.
            GameSettings.coin = GameSettings.GetCoin();
            GameSettings.coin -= price;
            GameSettings.electric = GameSettings.GetElectric();
            GameSettings.electric++;
            GameSettings.SaveElectric(GameSettings.electric);
            GameSettings.SaveCoin(GameSettings.coin);
            // Labels are refreshed from the saved values, not from the in-memory fields.
            electricText.text = GameSettings.GetElectric().ToString();
            coinText.text = coinTextGameOverUI.text = GameSettings.GetCoin().ToString();
            messageText.text = string.Empty;
        }
        else
        {
            if (GameSettings.sounds) { denySound.Play(); }
            messageText.text = "Not enough coins";
        }
    }
}
