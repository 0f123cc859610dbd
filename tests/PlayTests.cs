/*
 * Drives the play screen through the host's commands: each test opens play from home, sends Play,
 * Stop, Break or tutorial steps, advances time with wait, then reads positions, labels, sprites
 * and active flags. Movement is judged by sampling an x before and after a wait: a smaller x means
 * the world scrolls left, an equal x means it stands still.
 */
using UnityEngine;
using Xunit;

// The play screen, the tutorial and the scrolling ground and backdrop.
public class PlayTests : GameTest
{
	/// <summary>
	/// The shown tip must equal one of these strings exactly, so a change to the game's wording has
	/// to be copied here.
	/// </summary>
	static readonly string[] tips = {
		"Tip : Protect the bubble with Electric Shocker", "Tip : Do not panic. Stay focus!",
		"Tip : Stay focus and avoid the birds", "Tip : Shoo the birds out with fruit bombs",
		"Tip : Don't fly too high", "Tip : Get the queen bee to sting the birds" };

	[Fact]
	public void OpeningThePlayScreenSetsUpTheRound()
	{
		// Score and level start off non-default, and coin, electric and cap are saved first. This
		// shows that play resets score to 0 and level to 1 while the saved values reach the
		// labels, with cap 4 choosing sprite cap4.
		GameSettings.score = 7;
		GameSettings.level = 3;
		GameSettings.SaveCoin(80);
		GameSettings.SaveElectric(2);
		PlayerPrefs.SetInt("CapActive", 4);
		OpenPlay();
		Assert.True(On("ScenePlay"));
		Assert.False(On("SceneHome"));
		Assert.Contains(Label("tip"), tips);
		Assert.Equal("cap4", Find("cap").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("2", Label("electricShockerText"));
		Assert.Equal("80", Label("coinText"));
		Assert.Equal(0, GameSettings.score);
		Assert.Equal(1, GameSettings.level);
		Assert.True(Playing("windSound"));
		Assert.True(On("parallaxGameObject"));
		Assert.False(On("roadUnderbrush"));
	}

	[Fact]
	public void NoCapWornShowsNoCap()
	{
		OpenPlay();
		Assert.Null(Find("cap").GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void PlaySetsTheWorldMovingAndStopSlowsItToAHalt()
	{
		OpenPlay();
		float tree = Position("tree1").x, ground = Position("parallaxGameObject").x;
		Run("wait 1");
		Assert.Equal(tree, Position("tree1").x);
		Run("send ScenePlay Play", "wait 2.5");
		Assert.Equal(GameSettings.Game.Play, GameSettings.state);
		Assert.True(Position("tree1").x < tree);
		Assert.True(Position("parallaxGameObject").x < ground);

		// The sample is taken only after 2.1 seconds, so the slowdown must be over by then for the
		// following second to show no movement.
		Run("send ScenePlay Stop", "wait 2.1");
		tree = Position("tree1").x;
		ground = Position("parallaxGameObject").x;
		Run("wait 1");
		Assert.Equal(tree, Position("tree1").x);
		Assert.Equal(ground, Position("parallaxGameObject").x);
		// Stop ends with the ground script disabled; the Play below must turn it back on, since
		// the ground moves again.
		Assert.False(Find("parallaxGameObject").GetComponent<ParallaxGameObject>().enabled);

		Run("send ScenePlay Play", "wait 1");
		Assert.True(Position("parallaxGameObject").x < ground);
	}

	[Fact]
	public void BreakStopsTheWorldAtOnce()
	{
		OpenPlay();
		// Break is sent with no wait after it, so both speeds must already be zero when it
		// returns.
		Run("send ScenePlay Play", "wait 2.5", "send ScenePlay Break");
		Assert.Equal(0, Find("tree1").GetComponent<Trees>().speed);
		Assert.Equal(0, Find("parallaxGameObject").GetComponent<ParallaxGameObject>().speed);
		float tree = Position("tree1").x;
		Run("wait 1");
		Assert.Equal(tree, Position("tree1").x);
	}

	[Fact]
	public void EscapeInPlayPauses()
	{
		OpenPlay();
		// The tap button is switched off first; with it showing, Escape ends the round instead, as
		// a later test checks.
		Run("send ScenePlay Play", "off tapButton", "key Escape");
		Assert.Equal(GameSettings.Game.Paused, GameSettings.state);
		Assert.True(GameSettings.paused);
		Assert.Equal(0, Time.timeScale);
		Assert.False(On("scoreUI"));
	}

	[Fact]
	public void EscapeBeforePlayClosesTheShopElseGoesHome()
	{
		OpenPlay();
		// The first Escape only closes the shop; the second goes home.
		Run("off tapButton", "on uiShop", "key Escape", "wait 1.5");
		Assert.False(On("uiShop"));
		Assert.True(On("ScenePlay"));
		Run("key Escape", "wait 1.5");
		Assert.True(On("SceneHome"));
		Assert.False(On("ScenePlay"));
	}

	[Fact]
	public void EscapeWithTheTapButtonShowingEndsTheRound()
	{
		OpenPlay();
		// State is forced back to Ready with the tap button left on, and Escape then sets Home at
		// once, before any wait.
		GameSettings.state = GameSettings.Game.Ready;
		Run("key Escape");
		Assert.Equal(GameSettings.Game.Home, GameSettings.state);
		Run("wait 1.5");
		Assert.True(On("SceneHome"));
	}

	[Fact]
	public void EscapeClosesTheOpenTutorial()
	{
		OpenPlay(tutorialSeen: false);
		GameSettings.state = GameSettings.Game.Ready;
		Run("key Escape");
		Assert.Equal(1, PlayerPrefs.GetInt("HowToPlay"));
		Assert.False(On("howToPlay"));
	}

	[Fact]
	public void TheTutorialOpensByItselfUntilClosedOnce()
	{
		OpenPlay(tutorialSeen: false);
		Assert.True(On("howToPlay") && On("howToPlay1") && On("closeButton") && On("buttonNext"));
		Assert.False(On("tapButton") || On("getReady") || On("tip") || On("buttonPrev"));
		Run("send HowToPlay CloseTutorial");
		Assert.Equal(1, PlayerPrefs.GetInt("HowToPlay"));
		Assert.False(On("howToPlay"));
		Assert.True(On("getReady") && On("buttonHelp") && On("tip"));
		Assert.Equal(3.1f, Position("getReady").y, 3);
		Assert.False(On("tapButton"));
		Run("wait 0.6");
		Assert.True(On("tapButton"));
		Assert.Equal(-2f, Position("chicken").x, 3);
	}

	[Fact]
	public void TutorialPagesShowTheirButtonsAndMarks()
	{
		OpenPlay(tutorialSeen: false);
		// These are the starting x of the active mark, the first two page marks and Next. Each
		// step forward swaps the active mark with the mark of the page being left.
		Vector3 marked = Position("pageActive"), first = Position("page1"), second = Position("page2"), next = Position("buttonNext");
		Run("send HowToPlay Tutorial true");
		Assert.True(On("howToPlay2") && On("buttonNext") && On("buttonPrev"));
		Assert.False(On("howToPlay1") || On("closeButton"));
		Assert.Equal(first.x, Position("pageActive").x);
		Assert.Equal(marked.x, Position("page1").x);

		Run("send HowToPlay Tutorial true");
		Assert.True(On("howToPlay3") && On("buttonNext") && On("buttonPrev"));
		Assert.False(On("howToPlay2") || On("closeButton"));
		Assert.Equal(second.x, Position("pageActive").x);
		Assert.Equal(marked.x, Position("page2").x);

		// Two more steps reach the fourth page, where Close takes Next's old x and Next is hidden.
		Run("send HowToPlay Tutorial true", "send HowToPlay Tutorial true");
		Assert.True(On("howToPlay4") && On("closeButton") && On("buttonPrev"));
		Assert.False(On("howToPlay3") || On("buttonNext"));
		Assert.Equal(next.x, Position("closeButton").x);
		Assert.Equal(marked.x, Position("page3").x);

		// Three steps back return to the first page: Close sits where Prev is, and the active mark
		// is back at its starting x.
		Run("send HowToPlay Tutorial false", "send HowToPlay Tutorial false", "send HowToPlay Tutorial false");
		Assert.True(On("howToPlay1") && On("closeButton") && On("buttonNext"));
		Assert.False(On("buttonPrev"));
		Assert.Equal(Position("buttonPrev").x, Position("closeButton").x);
		Assert.Equal(marked.x, Position("pageActive").x);
	}

	[Fact]
	public void TheGroundWrapsThroughItsMapWithTwoTiles()
	{
		OpenPlay();
		// After thirty seconds of play, exactly two ground tiles are active.
		Run("send ScenePlay Play", "wait 30");
		int active = 0;
		foreach (Transform tile in Find("parallaxGameObject").transform)
			if (tile.gameObject.activeSelf)
				active++;
		Assert.Equal(2, active);
		// tiles handed back wait under the pool manager, so the pools stay small
		Assert.InRange(Copies(Find("ObjectPoolerManager").transform) + Copies(Find("parallaxGameObject").transform), 2, 6);
		Assert.Equal(2, Find("parallaxGameObject").GetComponent<ParallaxGameObject>().mapPosition);
	}

	/// <summary>
	/// Counts descendants at any depth whose name starts with tile and ends with (Clone), the
	/// suffix Instantiate gives a copy.
	/// </summary>
	static int Copies(Transform parent)
	{
		int count = 0;
		foreach (Transform child in parent)
			count += Copies(child) + (child.name.StartsWith("tile") && child.name.EndsWith("(Clone)") ? 1 : 0);
		return count;
	}

	[Fact]
	public void TheBackdropLoopsFromTheStartShowingTheNextSpriteOfItsMap()
	{
		Launch();
		Transform hills = Find("ParallaxTile").transform;
		Run("wait 3");
		Assert.True(hills.position.x < 0);
		Run("wait 37");
		SpriteRenderer copy = null;
		foreach (Transform child in hills)
			copy = child.GetComponent<SpriteRenderer>();
		Assert.Equal("hills2", copy.sprite.name);
		Assert.Equal("hills1", hills.GetComponent<SpriteRenderer>().sprite.name);
		// The copy sits 18 units to the right of the backdrop, within two decimals.
		Assert.Equal(18f, copy.transform.position.x - hills.position.x, 2);

		// With alwaysLoop off, Stop halts the backdrop, and Play must set it moving again.
		hills.GetComponent<ParallaxTile>().alwaysLoop = false;
		Run("send ParallaxTile Stop", "wait 2.1");
		float x = hills.position.x;
		Run("send ParallaxTile Play", "wait 1");
		Assert.NotEqual(x, hills.position.x);
	}
}
