/*
 * Checks the launch path: a first start plays the intro and resets energy and caps, and a later
 * start goes straight home and keeps them. It also follows the intro birds, the fade to home, the
 * home screen values and Escape handling, seeding PlayerPrefs, calling Launch, then driving time
 * and input through Run.
 */
using UnityEngine;
using Xunit;

// Launch, intro and home.
public class StartTests : GameTest
{
	[Fact]
	public void FirstStartShowsTheIntroAndResetsEnergyAndCaps()
	{
		PlayerPrefs.SetInt("Electric", 5);
		PlayerPrefs.SetInt("CapActive", 3);
		PlayerPrefsX.SetBool("Cap3", true);
		// Energy must drop from 5 to 1, CapActive from 3 to 0, and Cap3 to false.
		Launch(firstStart: true);
		Assert.True(On("Intro"));
		Assert.False(On("SceneHome"));
		Assert.Equal(1, GameSettings.GetElectric());
		Assert.Equal(0, PlayerPrefs.GetInt("CapActive"));
		Assert.False(PlayerPrefsX.GetBool("Cap3"));
		Assert.True(Playing("birthdaySound"));
	}

	[Fact]
	public void LaterStartGoesHomeAndKeepsProgress()
	{
		PlayerPrefs.SetInt("Electric", 5);
		Launch();
		Assert.True(On("SceneHome"));
		Assert.False(On("SceneIntro"));
		Assert.Equal(5, GameSettings.GetElectric());
	}

	[Fact]
	public void BirdsFlyOffThenBackToTheirFirstPlaces()
	{
		Launch(firstStart: true);
		Run("send Intro BirdGoAway1");
		Assert.True(On("bird1") && On("bird2") && On("bird3") && On("feathers"));
		Assert.True(Playing("caosSound") && Playing("introSound"));
		Assert.False(Playing("birthdaySound"));
		// After 2.2 seconds the birds are hidden and bird2 sits at (-7, 3.5) with scale 1.3; after
		// BirdGoAway2 it is back at (-2, 2) with scale 1.
		Run("wait 2.2");
		Assert.False(On("bird1") || On("bird2") || On("bird3"));
		Assert.Equal(-7f, Position("bird2").x);
		Assert.Equal(3.5f, Position("bird2").y);
		Assert.Equal(1.3f, Find("bird2").transform.localScale.x);

		Run("send Intro BirdGoAway2", "wait 3.5");
		Assert.False(On("bird2"));
		Assert.Equal(-2f, Position("bird2").x);
		Assert.Equal(2f, Position("bird2").y);
		Assert.Equal(1f, Find("bird2").transform.localScale.x);
	}

	[Fact]
	public void BirdsStayQuietWithSoundsOff()
	{
		Launch(firstStart: true);
		GameSettings.sounds = false;
		Run("send Intro BirdGoAway1");
		Assert.False(Playing("caosSound") || Playing("introSound"));
	}

	[Fact]
	public void OpenSceneFadesTheIntroSoundThenShowsHome()
	{
		Launch(firstStart: true);
		Run("send Intro BirdGoAway1", "send Intro OpenScene", "wait 1");
		// One second into the fade the volume must be near 0.5, compared to one decimal place.
		Assert.Equal(0.5f, Find("introSound").GetComponent<AudioSource>().volume, 1);
		Run("wait 2");
		Assert.True(On("SceneHome"));
		Assert.False(On("SceneIntro"));
		Assert.False(Find("feathers").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayIntro"));
	}

	[Fact]
	public void HomeShowsSavedCoinsAndEnergyWithTheTitleBobbing()
	{
		GameSettings.SaveCoin(120);
		GameSettings.SaveElectric(3);
		Launch();
		Assert.Equal("120", Label("coinShopText"));
		Assert.Equal("3", Label("electricShopText"));
		Assert.Equal(-1.78f, Position("tree1").x);
		Assert.Equal(-3.87f, Position("tree2").y);
		Run("wait 1");
		// The title keeps moving, so its y is checked only within a band at each time.
		Assert.InRange(Position("title").y, 2.55f, 2.7f);
		Run("wait 2");
		Assert.InRange(Position("title").y, 2.5f, 2.65f);
	}

	[Fact]
	public void EscapeAtHomeClosesTheShopElseAsksBeforeQuitting()
	{
		Launch();
		Run("on uiShop", "key Escape");
		Assert.False(On("uiShop"));
		Assert.Null(AndroidJavaObject.dialog);

		// With the shop closed, Escape opens the quit dialog; No must not quit and clears the
		// dialog, while Yes quits.
		Run("key Escape", "press No", "wait 0.1");
		Assert.False(Engine.quit);
		Assert.Null(AndroidJavaObject.dialog);
		Run("key Escape", "press Yes");
		Assert.True(Engine.quit);
	}
}
