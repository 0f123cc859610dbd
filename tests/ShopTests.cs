/*
 * Checks the coin shop, rewarded-video payouts and saved cap flags. Saved values are set through
 * GameSettings and PlayerPrefs before Launch or OpenPlay, the game is driven with Run command
 * strings, and the saved state, labels and shown objects are then read back.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The shop, the rewarded video and saved progress.
public class ShopTests : GameTest
{
	[Fact]
	public void BuyingACapTakesItsPriceAndWearsIt()
	{
		GameSettings.SaveCoin(1000);
		Launch();
		Run("on uiShop", "send Shop BuyCap 3");
		Assert.Equal(400, GameSettings.GetCoin());
		// Cap 3 costs 600, so 1000 leaves 400; GetCaps is zero-based, so cap 3 is index 2.
		Assert.True(GameSettings.GetCaps()[2]);
		Assert.Equal(3, PlayerPrefs.GetInt("CapActive"));
		Assert.Equal("400", Label("coinShopText"));
		Assert.Equal("400", Label("coinText"));
		Assert.False(On("coin3") || On("capPrize3"));
		Assert.True(On("cap3"));
		Assert.Equal("", Label("messageText"));
	}

	[Fact]
	public void EachCapCostsItsPriceAndNeedsEnoughCoins()
	{
		int[] prices = { 250, 300, 600, 750, 900, 5000, 7500, 25000 };
		Launch();
		Run("on uiShop");
		for (int cap = 1; cap <= 8; cap++)
		{
			// One coin short must fail and leave the coins and the Cap flag unchanged; the exact
			// price must succeed and leave 0, for example 5000 for cap 6.
			GameSettings.SaveCoin(prices[cap - 1] - 1);
			Run("send Shop BuyCap " + cap);
			Assert.Equal("Not enough coins", Label("messageText"));
			Assert.Equal(prices[cap - 1] - 1, GameSettings.GetCoin());
			Assert.False(PlayerPrefsX.GetBool("Cap" + cap));

			GameSettings.SaveCoin(prices[cap - 1]);
			Run("send Shop BuyCap " + cap);
			Assert.Equal(0, GameSettings.GetCoin());
			Assert.Equal(cap, PlayerPrefs.GetInt("CapActive"));
		}
	}

	[Fact]
	public void AnOwnedCapTogglesWornForFree()
	{
		GameSettings.SaveCoin(50);
		GameSettings.SaveCaps(2);
		PlayerPrefs.SetInt("CapActive", 2);
		Launch();
		Run("on uiShop", "send Shop BuyCap 2");
		// A worn cap that is already owned comes off on the first press and goes back on with the
		// second, and the 50 coins stay unchanged.
		Assert.Equal(0, PlayerPrefs.GetInt("CapActive"));
		Assert.False(On("cap2"));
		Run("send Shop BuyCap 2");
		Assert.Equal(2, PlayerPrefs.GetInt("CapActive"));
		Assert.True(On("cap2"));
		Assert.Equal(50, GameSettings.GetCoin());
		Assert.False(On("coin2"));
	}

	[Fact]
	public void EnergyCostsItsPriceOrSaysNotEnough()
	{
		GameSettings.SaveCoin(100);
		GameSettings.SaveElectric(1);
		Launch();
		Run("on uiShop", "send Shop BuyElectric 60");
		// Paying 60 from 100 leaves 40 and raises energy from 1 to 2; the second buy fails because
		// 40 is under 60.
		Assert.Equal(40, GameSettings.GetCoin());
		Assert.Equal(2, GameSettings.GetElectric());
		Assert.Equal("2", Label("electricShopText"));
		Run("send Shop BuyElectric 60");
		Assert.Equal("Not enough coins", Label("messageText"));
		Assert.Equal(40, GameSettings.GetCoin());
		Assert.Equal(2, GameSettings.GetElectric());
	}

	[Fact]
	public void AFinishedVideoAddsAHundredCoins()
	{
		GameSettings.SaveCoin(250);
		OpenPlay();
		Run("send UnityAds ShowRewardedAd");
		// 250 plus the 100 reward gives 350 in both coin labels.
		Assert.Equal(350, GameSettings.GetCoin());
		Assert.Equal("350", Label("coinText"));
		Assert.Equal("350", Label("coinShopText"));
		Assert.True(On("bonusCoin") && On("playAgainButton") && On("rateButton"));
		Assert.False(On("rewardVideoButton") || On("videoAdText") || On("playAgainSmallButton"));
	}

	[Theory]
	[InlineData(ShowResult.Skipped)]
	[InlineData(ShowResult.Failed)]
	public void ASkippedOrFailedVideoAddsNothingButWithdrawsTheOffer(ShowResult result)
	{
		GameSettings.SaveCoin(250);
		OpenPlay();
		Advertisement.viewerResult = result;
		Run("send UnityAds ShowRewardedAd");
		// Coins stay at 250 and no bonusCoin shows, yet the video button and text are still
		// hidden.
		Assert.Equal(250, GameSettings.GetCoin());
		Assert.False(On("bonusCoin"));
		Assert.True(On("playAgainButton") && On("rateButton"));
		Assert.False(On("rewardVideoButton") || On("videoAdText") || On("playAgainSmallButton"));
	}

	[Fact]
	public void SavedCapsAreReadBack()
	{
		GameSettings.SaveCaps(2);
		GameSettings.SaveCaps(8);
		// Caps 2 and 8 land at zero-based indexes 1 and 7, and the second save keeps the first.
		Assert.Equal(new[] { false, true, false, false, false, false, false, true }, GameSettings.GetCaps());
	}
}
