/*
 * Shows the "rewardedVideo" ad placement and handles its result through a callback. Only a
 * finished view adds 100 coins to GameSettings.coin, plays the coin sound when sounds are on,
 * refreshes both coin labels, saves the total and reveals the bonus object. Every result swaps the
 * end-of-round buttons the same way: play-again and rate appear, while the video offer and small
 * play-again button hide.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour
{
    public Text coin;
    public Text coinShop;
    public AudioSource coinCountingSound;
    public GameObject playAgainButton;
    public GameObject rewardVideoButton;
    public GameObject rateButton;
    public GameObject playAgainSmallButton;
    public GameObject bonusCoin;
    public GameObject videoAdText;

    public void ShowRewardedAd()
    {
        // When the placement isn't ready nothing is shown and no callback arrives, so the buttons
        // stay unchanged.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // Example: a balance of 250 becomes 350, and that same total goes to both labels
                // and SaveCoin.
                GameSettings.coin += 100;
                if (GameSettings.sounds)
                {
                    coinCountingSound.Play();
                }
                coinShop.text = GameSettings.coin.ToString();
                coin.text = GameSettings.coin.ToString();
                GameSettings.SaveCoin(GameSettings.coin);
                bonusCoin.SetActive(true);
                playAgainButton.SetActive(true);
                rateButton.SetActive(true);
                rewardVideoButton.SetActive(false);
                videoAdText.SetActive(false);
                playAgainSmallButton.SetActive(false);
                break;
            // Skipped and Failed give no coins but still withdraw the video offer.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                playAgainButton.SetActive(true);
                rateButton.SetActive(true);
                rewardVideoButton.SetActive(false);
                videoAdText.SetActive(false);
                playAgainSmallButton.SetActive(false);
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                playAgainButton.SetActive(true);
                rateButton.SetActive(true);
                rewardVideoButton.SetActive(false);
                videoAdText.SetActive(false);
                playAgainSmallButton.SetActive(false);
                break;
        }
    }
}
