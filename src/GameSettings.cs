/*
 * Holds the game's shared state in static fields and saves progress through PlayerPrefs. Score,
 * level, coins, electric and the intro and how-to-play flags are stored as ints, and eight cap
 * flags go through PlayerPrefsX. The getters read back 0 for a key that was never saved, since
 * GetInt returns that value for a missing key.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour {

	public enum Game { Ready, Paused, Over, Play, Home, Intro}
	public static Game state;
	public static bool sounds = true;
	public static GameObject scene;
	public static bool fruitBomb;
	public static bool paused;
	public static int score= 0;
	public static int level = 1;
	public static int electric;
	public static int coin;
	public static int bannerViewCounter;

	/// <summary>
	/// Overwrites the stored value without comparing, so the caller decides whether a score counts
	/// as the best.
	/// </summary>
	public static void SaveScore(int number)
	{
		PlayerPrefs.SetInt ("Score", number);
	}

	public static void SaveLevel(int number)
	{
		PlayerPrefs.SetInt ("Level", number);
	}

	public static void SaveCoin(int number)
	{
		PlayerPrefs.SetInt ("Coin", number);
	}

	public static int BestScore()
	{
		return PlayerPrefs.GetInt ("Score");
	}

	public static int BestLevel()
	{
		return PlayerPrefs.GetInt ("Level");
	}

	public static void PlayIntro(int number)
	{
		PlayerPrefs.SetInt ("PlayIntro", number);
	}

	public static void ShowHowToPlay(int number)
	{
		PlayerPrefs.SetInt ("HowToPlay", number);
	}

	public static int GetElectric()
	{
		return PlayerPrefs.GetInt("Electric");
	}

	public static int GetCoin()
	{
		return PlayerPrefs.GetInt("Coin");
	}

	public static void SaveElectric(int number)
	{
		PlayerPrefs.SetInt("Electric", number);
	}

	public static bool[] GetCaps()
	{
		// Index 0 holds Cap1, so cap n is at index n - 1.
		return new bool[] { PlayerPrefsX.GetBool("Cap1"), PlayerPrefsX.GetBool("Cap2"), PlayerPrefsX.GetBool("Cap3"), PlayerPrefsX.GetBool("Cap4"),
			PlayerPrefsX.GetBool("Cap5"), PlayerPrefsX.GetBool("Cap6"), PlayerPrefsX.GetBool("Cap7"), PlayerPrefsX.GetBool("Cap8") };
	}

	public static void SaveCaps(int capNumber)
	{
		// Only 1 to 8 are saved, and any other number does nothing. A cap is only ever set to true
		// here.
		switch (capNumber)
		{
			
			case 1: PlayerPrefsX.SetBool("Cap1", true);
				break;
			case 2: PlayerPrefsX.SetBool("Cap2", true);
				break;
			case 3: PlayerPrefsX.SetBool("Cap3", true);
				break;
			case 4: PlayerPrefsX.SetBool("Cap4", true);
				break;
			case 5: PlayerPrefsX.SetBool("Cap5", true);
				break;
			case 6: PlayerPrefsX.SetBool("Cap6", true);
				break;
			case 7: PlayerPrefsX.SetBool("Cap7", true);
				break;
			case 8: PlayerPrefsX.SetBool("Cap8", true);
				break;

		}

	}
}
