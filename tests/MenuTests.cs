/*
 * Checks the HUD texts and debug keys, the interstitial and rewarded ads, and the pause menu with
 * its graphics and control panels. GameTest sets the ad result to Finished before every launch,
 * and a test uses the ad command when it needs a skipped or failed ad. TouchWhere lands a raw
 * touch on any button's rect, including buttons whose panel is not showing, so tests can prove
 * those buttons do nothing. Most assertions read the screen text, which shows the level, the pause
 * state, the panels and each labelled text.
 */
using Example;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

namespace Tests
{
    /// <summary>The HUD and debug keys, the ads, the pause menu.</summary>
    public class MenuTests : GameTest
    {
        public MenuTests() => Play("tap PlayButton");

        /// <summary>A finger on a button's rect, shown or not, as a player's finger can land anywhere.</summary>
        static void TouchWhere(string button)
        {
            // Touch-down and lift-off each get a frame of their own, so the button sees a press
            // and then a release.
            int finger = Input.BeginTouch(Named(button).GetComponent<GUITexture>().pixelInset.center);
            PlayerLoop.Frame();
            Input.EndTouch(finger);
            PlayerLoop.Frame();
        }

        [Fact]
        public void TheCoinTextAndTheDebugKeys()
        {
            // Key Q sets coins to $20000, the pistol to 2 clips and 3 rounds, and the M4 to 3
            // rounds. E lowers coins to $10000, G doubles time, and F removes the OwnHouse1 key
            // written directly just before.
            Assert.Contains("text CoinsText: $20000", Play("key Q"));
            Assert.Equal((2, 3, 3), (GunScript.PistolClipCount, GunScript.PistolAmmoCount, GunScript.M4AmmoCount));
            Assert.Contains("text CoinsText: $10000", Play("key E"));
            Assert.Contains("time runs x2", Play("key G"));
            PlayerPrefs.SetInt("OwnHouse1", 1);
            Play("key F");
            Assert.False(PlayerPrefs.HasKey("OwnHouse1"));
        }

        [Fact]
        public void AnInterstitialShowsInItsPlayTimeWindowAndOnPauseAtMostOnceAMinute()
        {
            // No ad is shown in the first 39 s. A pause at 43 s shows the first ad, and another
            // pause 60 s later is far enough apart to show a second.
            Play("wait 39");
            Assert.Equal(0, Advertisement.ShowCount);
            Play("wait 4\ntap PauseButton\ntap PauseResume");
            Assert.Equal(1, Advertisement.ShowCount);
            Play("wait 60\ntap PauseButton");
            Assert.Equal(2, Advertisement.ShowCount);
        }

        [Fact]
        public void TheRewardedAdPaysCoinsOrRefillsTheGuns()
        {
            // After E and a finished ad in house 1, the screen shows the +$5000 reward, a $5000
            // total, and time running again.
            string screen = Play("key E\nenter House 1\ntap WatchVideoYes");
            Assert.Contains("text UnityAdsText: +$5000", screen);
            Assert.Contains("text CoinsText: $5000", screen);
            Assert.Contains("time runs", screen);

            // 6.6 s of fire is the 3.2 s plus 3.4 s that empties the pistol in the combat test,
            // which brings up the ammo offer. Accepting refills both guns to one clip and a full
            // load, and the coins are left unchanged.
            Play("hold GunButton 6.6\ntap WatchAmmoVideoYes");
            Assert.Equal((1, 10), (GunScript.PistolClipCount, GunScript.PistolAmmoCount));
            Assert.Equal((1, 30), (GunScript.M4ClipCount, GunScript.M4AmmoCount));
            Assert.Equal(5000, GUIControls.TotalCoins);
        }

        [Fact]
        public void ASkippedAdPaysNothingAndAFailedOneSaysSo()
        {
            // The ad outcome is set before the yes tap; neither outcome pays, and each shows its
            // own message.
            string skipped = Play("key E\nenter House 1\nad skipped\ntap WatchVideoYes");
            Assert.Contains("text UnityAdsText: Don't skip the ad to earn the coins.", skipped);
            Assert.Equal(0, GUIControls.TotalCoins);
            string failed = Play("wait 2\nenter House 1\nad failed\ntap WatchVideoYes");
            Assert.Contains("text UnityAdsText: No ads available. Try again later.", failed);
            Assert.Equal(0, GUIControls.TotalCoins);
        }

        [Fact]
        public void ThePauseMenuWithItsGraphicsAndControls()
        {
            string paused = Play("tap PauseButton");
            Assert.Contains("paused", paused);
            Assert.True(AudioListener.pause);
            Assert.Contains("PauseResume PauseGraphics PauseControls PauseRestart PauseQuit", paused);
            Play("tap PauseGraphics\ntap GraphicsLow");
            Assert.Equal(0, QualitySettings.GetQualityLevel());
            Play("tap GraphicsMedium");
            Assert.Equal(1, QualitySettings.GetQualityLevel());
            Assert.Contains("PauseResume", Play("tap GraphicsBack"));
            Play("tap PauseControls\ntap OptionsTilt");
            Assert.True(Named("Saloon").GetComponent<CarControllerV2>().useAccelerometerForSteer);
            Play("tap OptionsWheel");
            Assert.True(Named("Saloon").GetComponent<CarControllerV2>().steeringWheelControl);
            Assert.Contains("time runs", Play("tap OptionsBack\ntap PauseResume"));
            Assert.False(AudioListener.pause);
            Assert.Contains("level StartScreen", Play("tap PauseButton\ntap PauseQuit"));
        }

        [Fact]
        public void TheHelicopterResumesWithItsOwnControlsAlone()
        {
            Play("key R\nenter MissionPoint\nenter HelicopterArea\ntap SwitchVehicle");
            foreach (string pause in new[] { "tap PauseButton\ntap PauseResume", "tap PauseButton\ntap PauseControls\ntap OptionsWheel\ntap OptionsBack\ntap PauseResume" })
            {
                string screen = Play(pause);
                Assert.Contains("panels: PauseGameObject HelicopterControls", screen);
                Assert.Contains("time runs", screen);
            }
        }

        [Fact]
        public void TheMenusAnswerOnlyInTheirOwnState()
        {
            // GraphicsLow is touched before pausing, then GraphicsLow and OptionsTouch are touched
            // on the main pause panel. Quality stays at level 2 and touch controls stay off, so
            // these buttons answer only while their own panel is open.
            TouchWhere("GraphicsLow");
            Play("tap PauseButton");
            TouchWhere("GraphicsLow");
            TouchWhere("OptionsTouch");
            Assert.Equal(2, QualitySettings.GetQualityLevel());
            Assert.False(GUIControls.UsingTouchControls);

            // On the controls panel, touches on the pause-panel and graphics buttons are ignored:
            // the level, the paused state and the quality all stay as they were.
            Play("tap PauseControls");
            TouchWhere("PauseResume");
            TouchWhere("PauseQuit");
            TouchWhere("GraphicsLow");
            Assert.Contains("level FreeRoam", Host.Screen());
            Assert.Contains("paused", Host.Screen());
            Assert.Equal(2, QualitySettings.GetQualityLevel());
        }

        [Fact]
        public void RestartAndQuitClearTheRunningMission()
        {
            Play("enter MissionPoint");
            Assert.True(CompleteMissions.CompletingMission1);
            Assert.Contains("level FreeRoam", Play("tap PauseButton\ntap PauseRestart"));
            Assert.False(CompleteMissions.MissionsCompleting || CompleteMissions.CompletingMission1);
            Assert.Contains("Mission 1", Play("enter MissionPoint"));
            Assert.Contains("level StartScreen", Play("tap PauseButton\ntap PauseQuit"));
            Assert.False(CompleteMissions.MissionsCompleting || CompleteMissions.CompletingMission1);
        }

        [Fact]
        public void RestartAndQuitWhileDrivingStartOnFoot()
        {
            // In both routes, restart from car 2 and quit from the truck followed by play, the
            // player must start again at the origin on foot, with no switch button shown and the
            // marker offering Mission 1.
            foreach (string leave in new[] { "enter EnterCar2\ntap SwitchVehicle\ntap PauseButton\ntap PauseRestart",
                         "enter TruckEnter\ntap SwitchVehicle\ntap PauseButton\ntap PauseQuit\ntap PlayButton" })
            {
                string screen = Play(leave);
                Assert.Contains("player at (0.0, 0.0, 0.0) on foot", screen);
                Assert.DoesNotContain("SwitchVehicle", screen);
                Assert.Contains("Mission 1", Play("enter MissionPoint"));
            }
        }
    }
}
