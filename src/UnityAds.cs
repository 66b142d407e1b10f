/*
 * Shows interstitial and rewarded Unity Ads and applies rewards. ShowAd plays an ad only when one
 * is ready and the 60-second cooldown has run out. ShowRewardedAd plays the rewardedVideo
 * placement and routes its outcome to HandleShowResult, which grants coins or ammo and shows a
 * message. Update counts down the message timer and the cooldown, using static flags that other
 * scripts can also set.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UnityAds : MonoBehaviour
{
    /// <summary>
    /// Static reference to the latest instance so other scripts can call its methods.
    /// </summary>
    public static UnityAds RewardedVideo;

    public static bool AdIsReady;

    public Text UnityAdsText;

    public static bool StartTextTimer;
    public static float UnityAdsTextTimer = 1.5f;

    public static bool StartAdTimer;
    public static float AdTimer = 60;

    public static bool CanShowAd;

    public static bool ShowRewardedVideo;

    void Awake()
    {
        RewardedVideo = this;
    }

    void Start()
    {
        // The second argument turns on test mode.
        Advertisement.Initialize("UNITY_ADS_GAME_ID", true);
        CanShowAd = true;
        StartAdTimer = false;
    }

    void Update()
    {
        if(StartTextTimer)
        {
            UnityAdsTextTimer -= Time.deltaTime;
        }
        // After 1.5 s of counting the message hides and the timer resets for next time.
        if(UnityAdsTextTimer <= 0)
        {
            UnityAdsText.enabled = false;
            StartTextTimer = false;
            UnityAdsTextTimer = 1.5f;
        }

        if(StartAdTimer)
        {
            AdTimer -= Time.deltaTime;
        }
        if(AdTimer <= 0)
        {
            CanShowAd = true;
            AdTimer = 60;
            StartAdTimer = false;
        }
        // Keeps ads blocked while the cooldown runs; when it reaches 0 the block above lifts it.
        if(AdTimer >= 1 && StartAdTimer)
        {
            CanShowAd = false;
        }
    }

    public void ShowAd()
    {
        if(Advertisement.IsReady() && CanShowAd)
        {
            AdIsReady = true;
            Advertisement.Show();
            StartAdTimer = true;
        }
        // When an ad is ready but the cooldown blocks it, AdIsReady keeps its old value.
        if(!Advertisement.IsReady())
        {
            AdIsReady = false;
        }
    }

    public void ShowRewardedAd()
    {
        if(Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
            ShowRewardedVideo = true;
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch(result)
        {
            case ShowResult.Finished:
                // The two branches are exclusive, as the first does not change AmmoWatchVideo;
                // rewards need the flag set by ShowRewardedAd.
                if(!GunScript.AmmoWatchVideo)
                {
                    if(ShowRewardedVideo)
                    {
                        GUIControls.TotalCoins += 5000;
                        UnityAdsText.enabled = true;
                        UnityAdsText.text = "+$5000";
                        StartTextTimer = true;
                        Time.timeScale = 1;
                        ShowRewardedVideo = false;
                    }
                }
                if(GunScript.AmmoWatchVideo)
                {
                    if(ShowRewardedVideo)
                    {
                        GunScript.PistolClipCount++;
                        // Pistol and M4 ammo are set to a full amount while AK ammo is added to.
                        GunScript.PistolAmmoCount = 10;

                        GunScript.AKClipCount++;
                        GunScript.AKAmmoCount += 30;

                        GunScript.M4ClipCount++;
                        GunScript.M4AmmoCount = 30;

                        GunScript.AmmoWatchVideo = false;
                        // Restores normal time in case the game was paused for the ad.
                        Time.timeScale = 1;
                    }
                }
            break;
            case ShowResult.Skipped:
                if(ShowRewardedVideo)
                {
                    UnityAdsText.enabled = true;
                    UnityAdsText.text = "Don't skip the ad\nto earn the coins.";
                    StartTextTimer = true;
                    Time.timeScale = 1;
                    ShowRewardedVideo = false;
                }
            break;
            // Failure resets the state even when no rewarded video is pending.
            case ShowResult.Failed:
                UnityAdsText.enabled = true;
                UnityAdsText.text = "No ads available.\nTry again later.";
                StartTextTimer = true;
                Time.timeScale = 1;
                ShowRewardedVideo = false;
            break;
        }
    }
}
