using Example;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh through the example's host, saved progress cleared, and drives
// it with the example's commands.
public abstract class GameTest
{
	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		GameSettings.state = GameSettings.Game.Ready;
		GameSettings.sounds = true;
		GameSettings.paused = false;
		GameSettings.scene = null;
		GameSettings.score = 0;
		GameSettings.level = 1;
		GameSettings.electric = 0;
		GameSettings.coin = 0;
		Time.timeScale = 1;
		Advertisement.viewerResult = ShowResult.Finished;
		AndroidJavaObject.dialog = null;
	}

	// A returning player's start, unless it is the first.
	protected static void Launch(bool firstStart = false)
	{
		if (!firstStart)
			PlayerPrefs.SetInt("PlayIntro", 1);
		Host.Start();
	}

	// Opens the play screen from home, the tutorial already seen unless told otherwise.
	protected static void OpenPlay(bool tutorialSeen = true)
	{
		if (tutorialSeen)
			PlayerPrefs.SetInt("HowToPlay", 1);
		Launch();
		Run("send UI OpenScene ScenePlay", "wait 1.5");
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Host.Run(line);
	}

	protected static GameObject Find(string name) { return Host.Find(name); }
	protected static bool On(string name) { return Find(name).activeInHierarchy; }
	protected static string Label(string name) { return Find(name).GetComponent<Text>().text; }
	protected static bool Playing(string name) { return Find(name).GetComponent<AudioSource>().isPlaying; }
	protected static Vector3 Position(string name) { return Find(name).transform.position; }
}
