/*
 * Tests the pickups through the host: on and off switch objects, hit makes one object touch
 * another, and the outcomes are read from pools and GameSettings. Active lists a pool's children
 * whose own flag is on, so its counts measure the copies in use.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The pickups that rescue a chick, burst a fruit bomb and pop a queen bee.
public class RescueTests : GameTest
{
	static List<GameObject> Active(string pool)
	{
		List<GameObject> active = new List<GameObject>();
		foreach (Transform copy in Find(pool).transform)
			if (copy.gameObject.activeSelf)
				active.Add(copy.gameObject);
		return active;
	}

	[Fact]
	public void TheUmbrellaSteersAtTheChickAtSpeedFive()
	{
		OpenPlay();
		Find("BirdChick").transform.position = new Vector3(1, 4, 0);
		Run("on UmbrellaBird", "wait 0.05");
		Vector2 velocity = Find("UmbrellaBird").GetComponent<Rigidbody2D>().velocity;
		// (3, 4) has length 5, so this pins both the direction towards the chick and the speed.
		Assert.Equal(3f, velocity.x, 2);
		Assert.Equal(4f, velocity.y, 2);
	}

	[Fact]
	public void RescuingAChickScoresAndSpawnsItsEffects()
	{
		OpenPlay();
		Run("on UmbrellaBird", "hit UmbrellaBird BirdChick");
		Assert.Equal(1, GameSettings.score);
		Assert.Equal("1", Label("scoreUI"));
		// One rescue leaves two birds active in their pool.
		Assert.Equal(2, Active("BirdPool").Count);
		foreach (string pool in new[] { "BirdGoAwayPool", "FeathersBlackPool", "ChickUmbrellaPool", "CoinPool" })
			Assert.Equal(6f, Assert.Single(Active(pool)).transform.position.x);
		Assert.InRange(Position("BirdChick").x, 6f, 8f);
		Assert.InRange(Position("BirdChick").y, -3f, 3f);
		Assert.False(On("UmbrellaBird"));
		Assert.False(On("FruitBomb"));
	}

	[Fact]
	public void EverySecondRescueBringsABombEveryFifthAQueenAndALevel()
	{
		// One rescue: the umbrella is switched on and made to touch the chick.
		string[] hit = { "on UmbrellaBird", "hit UmbrellaBird BirdChick" };
		OpenPlay();
		Run(hit);
		Assert.False(On("FruitBomb"));
		Run(hit);
		Assert.True(On("FruitBomb"));
		// The bomb is switched off so that the fourth rescue has to bring it back; rescues 2 and 4
		// each give a bomb, and rescue 5 gives the queen and level 2.
		Run("off FruitBomb");
		Run(hit);
		Run(hit);
		Assert.True(On("FruitBomb"));
		Assert.False(On("QueenBee"));
		Assert.Equal(1, GameSettings.level);
		Run(hit);
		Assert.True(On("QueenBee"));
		Assert.Equal(2, GameSettings.level);
		Assert.Equal("Level-2", Label("levelUI"));
		Assert.True(Find("Level").GetComponent<Animator>().enabled);
	}

	[Fact]
	public void ABurstBombSendsEightFruitsFlyingBackToTheirPool()
	{
		OpenPlay();
		Run("on FruitBomb", "on UmbrellaFruitBomb", "hit UmbrellaFruitBomb FruitBomb");
		Assert.True(On("bombFX") && On("umbrellaFruitBombFX"));
		Assert.Equal(Position("FruitBomb").y, Position("bombFX").y);
		List<float> speeds = new List<float>();
		foreach (GameObject fruit in Active("FruitPool"))
		{
			Assert.Equal(Position("FruitBomb").x, fruit.transform.position.x);
			speeds.Add(fruit.GetComponent<Fruit>().speedY);
		}
		speeds.Sort();
		// The eight fruits move at mirrored speeds, from -10 to 10.
		Assert.Equal(new List<float> { -10, -6, -4, -2, 2, 4, 6, 10 }, speeds);
		Assert.True(Playing("fruitBombSound"));
		Assert.False(On("FruitBomb") || On("UmbrellaFruitBomb"));

		Run("wait 4");
		Assert.Empty(Active("FruitPool"));
		Run("on FruitBomb", "on UmbrellaFruitBomb", "hit UmbrellaFruitBomb FruitBomb");
		int copies = 0;
		foreach (Transform copy in Find("FruitPool").transform)
			copies++;
		// After four seconds all fruits are back. The second burst keeps the pool at 1 + 8
		// children rather than 1 + 16, so it reused them.
		Assert.Equal(1 + 8, copies);
	}

	[Fact]
	public void APoppedQueenReleasesTenBees()
	{
		OpenPlay();
		Run("on QueenBee", "on UmbrellaQueenBee", "hit UmbrellaQueenBee QueenBee");
		foreach (string effect in new[] { "queenBeeGoAway", "queenBeePopFX", "umbrellaQueenBeeFX" })
			Assert.Equal(Position("QueenBee").y, Position(effect).y);
		List<GameObject> bees = Active("BeePool");
		Assert.Equal(10, bees.Count);
		Assert.All(bees, bee => Assert.Equal(-5f, bee.transform.position.x));
		// All ten bees start at x -5; the third one sits at y 3.08.
		Assert.Equal(3.08f, bees[2].transform.position.y);
		Assert.All(bees, bee => Assert.False(bee.GetComponent<AudioSource>().mute));
		Assert.True(Playing("popSound"));
		Assert.False(On("QueenBee") || On("UmbrellaQueenBee"));
	}

	[Fact]
	public void BeesAreMutedWithSoundsOff()
	{
		OpenPlay();
		// Sounds go off after play opens but before the pop, so the mute is set at the pop itself.
		GameSettings.sounds = false;
		Run("on QueenBee", "on UmbrellaQueenBee", "hit UmbrellaQueenBee QueenBee");
		Assert.All(Active("BeePool"), bee => Assert.True(bee.GetComponent<AudioSource>().mute));
		Assert.True(Find("queenBeeGoAway").GetComponent<AudioSource>().mute);
		Assert.False(Playing("popSound"));
	}
}
