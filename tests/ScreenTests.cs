/*
 * Each test launches the game, opens a screen or moves an object by hand, advances time with wait
 * and reads labels, positions and flags. Escape from a screen is checked to lead home after the
 * 1.5-second change.
 */
using UnityEngine;
using Xunit;

// The score and settings screens, drifting effects, animation events and the platform hooks.
public class ScreenTests : GameTest
{
	[Fact]
	public void TheScoreScreenShowsTheBestAndEscapeGoesHome()
	{
		// The saved best score 3 and level 4 appear on the score screen with the plural label.
		GameSettings.SaveScore(3);
		GameSettings.SaveLevel(4);
		Launch();
		Run("send UI OpenScene SceneScore", "wait 1.5");
		Assert.Equal("3", Label("score"));
		Assert.Equal("Level-4", Label("level"));
		Assert.Equal("Chicks saved", Label("chickSaved"));
		Assert.True(On("UIScore"));
		Assert.False(On("foreground"));
		Run("key Escape", "wait 1.5");
		Assert.True(On("SceneHome"));
	}

	[Fact]
	public void OneChickAndNoLevelSavedReadsLevelOne()
	{
		// A score of 1 takes the singular label, and with no level saved the screen reads Level-1.
		GameSettings.SaveScore(1);
		Launch();
		Run("send UI OpenScene SceneScore", "wait 1.5");
		Assert.Equal("Level-1", Label("level"));
		Assert.Equal("Chick saved", Label("chickSaved"));
	}

	[Fact]
	public void TheSettingsScreenMarksTheSoundSettingAndEscapeGoesHome()
	{
		Launch();
		GameSettings.sounds = false;
		Run("send UI OpenScene SceneSettings", "wait 1.5");
		Assert.True(On("offMarker"));
		Assert.False(On("sounds"));
		// Switched back on while the screen is open, the setting shows within 0.1 seconds, without
		// reopening the screen.
		GameSettings.sounds = true;
		Run("wait 0.1");
		Assert.True(On("sounds"));
		Run("key Escape", "wait 1.5");
		Assert.True(On("SceneHome"));
	}

	[Fact]
	public void FeathersDriftOnlyInTheIntroAndComeBackOrGoWhenOutOfView()
	{
		// First start, so the intro runs; the feathers drift left there but stand still once the
		// state is Home.
		Launch(firstStart: true);
		Run("on feathers", "wait 0.5");
		float x = Position("feathers").x;
		Assert.True(x < 5);
		GameSettings.state = GameSettings.Game.Home;
		Run("wait 0.5");
		Assert.Equal(x, Position("feathers").x);

		GameObject feathers = Find("feathers");
		// Moved far out of view, the feathers come back within one 0.02 frame to x 5, with a y
		// from 0 to 4. In the Over state the same move destroys them instead, which makes them
		// equal null.
		feathers.transform.position = new Vector3(-30, 2, 0);
		Run("wait 0.02");
		Assert.Equal(5f, Position("feathers").x);
		Assert.InRange(Position("feathers").y, 0, 4);

		GameSettings.state = GameSettings.Game.Over;
		feathers.transform.position = new Vector3(-30, 2, 0);
		Run("wait 0.02");
		Assert.True(feathers == null);
	}

	[Fact]
	public void WindDriftsSpinningAndComesBackAtItsStart()
	{
		Launch();
		// turned half round, it still drifts left
		Find("Wind").transform.Rotate(new Vector3(0, 0, 180));
		Run("wait 0.1");
		Assert.True(Position("Wind").x < 7f);
		// Out of view, the wind returns to (7, 3) with a leaf sprite.
		Find("Wind").transform.position = new Vector3(30, 30, 0);
		Run("wait 0.02");
		Assert.Equal(7f, Position("Wind").x);
		Assert.Equal(3f, Position("Wind").y);
		string sprite = Find("Wind").GetComponent<SpriteRenderer>().sprite.name;
		Assert.StartsWith("leaf", sprite);
	}

	[Fact]
	public void AnimationEventsPlayTheLevelSoundStopTheAnimatorAndShowSleep()
	{
		OpenPlay();
		Run("send Level PlaySound", "send Level StopAnimation", "send chicken ShowSleep");
		Assert.True(Playing("levelSound"));
		Assert.False(Find("Level").GetComponent<Animator>().enabled);
		Assert.True(On("sleep"));
	}

	[Fact]
	public void TheLevelSoundStaysQuietWithSoundsOff()
	{
		OpenPlay();
		GameSettings.sounds = false;
		Run("send Level PlaySound");
		Assert.False(Playing("levelSound"));
	}

	[Fact]
	public void PlatformHooksDoNothingButCloseQuits()
	{
		Launch();
		WindowsGateway.ShowBannerWP();
		WindowsGateway.HideBannerWP();
		WindowsGateway.ShowInterstitialWP();
		WindowsGateway.RateWP();
		WindowsGateway.QuitWP();
		WindowsGateway.TellAFriendWP("a friend");
		// Of the hooks, only Close sets Engine.quit.
		Assert.False(Engine.quit);
		WindowsGateway.Close();
		Assert.True(Engine.quit);
	}
}
