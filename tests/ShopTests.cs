/*
 * Plays the free-roam level through scripted input strings and checks the shops: the house offer
 * with its save prompt, what a relaunch restores from the save, the garage and gun store stands,
 * and the stunt gate's charge and coin pickups. Each test reads results from the screen text that
 * Play and Host.Screen return, from static fields on the game classes, or from PlayerPrefs. Coin
 * amounts are traced from the 10000 the level starts with.
 */
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Houses and saving, the garage, the gun store, the stunt course.</summary>
    public class ShopTests : GameTest
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test begins with a tap on the Play
        /// button and a 3.1 second wait.
        /// </summary>
        public ShopTests() => Play("tap PlayButton\nwait 3.1");

        [Fact]
        public void ABoughtHouseIsSavedAndTheNextLaunchStartsInIt()
        {
            string offer = Play("enter House 1");
            // Entering a house pauses the game and shows the buy prompt, and accepting leads
            // straight to the save prompt.
            Assert.Contains("BuyBuildingYes BuyBuildingNo", offer);
            Assert.Contains("paused", offer);
            Assert.Contains("SaveGameYes SaveGameNo", Play("tap BuyBuildingYes"));
            Assert.Contains("text MessageText: Game Saved", Play("tap SaveGameYes"));

            // After the restart the player starts at house 1's spot on foot with $0, since the
            // 10000 starting coins all went on the house.
            string next = Play("restart\ntap PlayButton");
            Assert.Contains("player at (-60.0, 0.0, -48.0) on foot", next);
            Assert.Contains("text CoinsText: $0", next);
            Assert.True(SaveGameScript.OwnHouse1);
        }

        [Fact]
        public void AHouseCosts10000AndTooFewCoinsOfferTheAdInstead()
        {
            Play("key E\nenter House 3");
            // Here the coins fall short of the 10000 house price, so the ad offer replaces the buy
            // buttons.
            Assert.Contains("WatchVideoYes WatchVideoNo", Host.Screen());
            Assert.DoesNotContain("BuyBuildingYes", Host.Screen());
            Play("tap WatchVideoNo\nkey Q\nenter House 3\ntap BuyBuildingNo");
            // Declining the buy leaves the house unowned and the coins at 10000.
            Assert.False(SaveGameScript.OwnHouse3);
            Assert.Equal(10000, GUIControls.TotalCoins);
        }

        [Fact]
        public void TheSaveRestoresCoinsAmmoHousesCarsGunsAndMissions()
        {
            // Mission 1 is completed first so that its flag is part of the save.
            Play("enter MissionPoint\nenter MissionGTA\nenter FinishPoint\nwait 2");
            // Declining at a stand again keeps what was bought there.
            Play("enter WeaponShopEnter\nenter BuyGun2\ntap BuyGunYes\nenter BuyGun2\ntap BuyGunNo\nenter GunStoreExit");
            Play("enter GarageEnter\nenter BuyCar1\ntap BuyCarYes\nenter BuyCar1\ntap BuyCarNo\nenter GarageExit");
            Play("key Q\nenter House 4\ntap BuyBuildingYes\ntap SaveGameYes");

            Play("restart\ntap PlayButton");
            Assert.Equal(SaveGameScript.House4Start, Host.Player.transform.position);
            // The expected total is 25000 less the gun at 1500, the car at 5000 and the house at
            // 10000, which comes to 8500.
            Assert.Equal(25000 - 1500 - 5000 - 10000, GUIControls.TotalCoins);
            // One purchase of gun 2 leaves a single AK clip of 30 rounds.
            Assert.Equal((1, 30), (GunScript.AKClipCount, GunScript.AKAmmoCount));
            Assert.True(SaveGameScript.OwnHouse4 && SaveGameScript.OwnCar1 && SaveGameScript.OwnGun2);
            // The bought car is shown again after the relaunch.
            Assert.True(Named("Challenger").activeSelf);
            Assert.True(CompleteMissions.CompletedMission1);
        }

        [Fact]
        public void ALaunchWithNoSaveStartsFreshWithTheMissionsReset()
        {
            // These flags are set without a save being made, and the relaunch clears them: mission
            // 1 is offered again, OwnHouse2 reads 0 and the coins are back at 10000.
            PlayerPrefs.SetInt("CompletedMission1Int", 1);
            PlayerPrefs.SetInt("OwnHouse2", 1);
            Assert.Contains("Mission 1: Get the box", Play("restart\ntap PlayButton\nenter MissionPoint"));
            Assert.Equal(0, PlayerPrefs.GetInt("OwnHouse2"));
            Assert.Equal(10000, GUIControls.TotalCoins);
        }

        [Fact]
        public void TheGarageTakesInThePlayerOnFootAndSellsTheCars()
        {
            Play("enter TruckEnter\ntap SwitchVehicle");
            // Inside a vehicle the garage only shows a notice, and the notice is gone after 1.6
            // seconds.
            Assert.Contains("text GarageText: Get out of the car to enter the garage.", Play("enter GarageEnter"));
            Assert.DoesNotContain("GarageText", Play("wait 1.6"));

            Play("tap SwitchVehicle\nenter GarageEnter");
            Assert.True(Named("GarageCars").activeSelf);
            Assert.Contains("text CarPriceText: $5000?", Play("enter BuyCar1"));
            // After one purchase the stand no longer offers the buy button.
            Assert.DoesNotContain("BuyCarYes", Play("tap BuyCarYes\nenter BuyCar1"));
            Play("enter GarageExit");
            // Car 1 leaves 5000 of the 10000, and leaving the garage puts the player at (100, 0,
            // -50) with the Challenger in the world.
            Assert.Equal(5000, GUIControls.TotalCoins);
            Assert.True(Named("Challenger").activeInHierarchy);
            Assert.Equal(new Vector3(100, 0, -50), Host.Player.transform.position);
        }

        [Fact]
        public void Cars2And3NeedAllFiveHouses()
        {
            Play("key Q\nkey Q\nenter GarageEnter");
            string screen = Play("enter BuyCar2");
            // Without all five houses, car 2 shows the requirement text instead of a price.
            Assert.Contains("You need to find and buy all the buildings", screen);
            Assert.DoesNotContain("BuyCarYes", screen);
            // Buys houses 1 to 5 and declines each save prompt.
            for (int house = 1; house <= 5; house++) Play($"key Q\nenter House {house}\ntap BuyBuildingYes\ntap SaveGameNo");
            Play("enter BuyCar3");
            Assert.Contains("text CarPriceText: $15000?", Host.Screen());
            Play("tap BuyCarYes");
            // Car 3 costs 15000 and unlocks the California.
            Assert.Equal(15000, GUIControls.TotalCoins);
            Assert.True(Named("California").activeSelf);
        }

        [Fact]
        public void TheGunStoreSellsTheGunsAndABoughtGunAgainAddsAClip()
        {
            Play("enter WeaponShopEnter");
            Assert.True(Named("GunObjects").activeSelf);
            Assert.Contains("text CarPriceText: $1500?", Play("enter BuyGun3"));
            Play("tap BuyGunYes");
            // Gun 3 costs 1500, so 10000 drops to 8500 with one M4 clip of 30 rounds.
            Assert.Equal((8500, 1, 30), (GUIControls.TotalCoins, GunScript.M4ClipCount, GunScript.M4AmmoCount));
            Assert.True(GUIControls.WithM4);
            Play("enter BuyGun3\ntap BuyGunYes");
            // A second purchase costs another 1500, down to 7000, and takes the clip count from 1
            // to 3 while the round count stays at 30.
            Assert.Equal((7000, 3, 30), (GUIControls.TotalCoins, GunScript.M4ClipCount, GunScript.M4AmmoCount));
            Play("enter BuyGun1\ntap BuyGunYes");
            // Gun 1 costs 1000, taking 7000 to 6000.
            Assert.Equal(6000, GUIControls.TotalCoins);
            Assert.Contains("player at (-100.0, 0.0, -50.0)", Play("enter GunStoreExit"));
        }

        [Fact]
        public void TheStuntGateWarnsChargesOnceAndTheCoinsPay()
        {
            Play("enter EnterCar1\ntap SwitchVehicle");
            Assert.Contains("text EnterText: If you enter you will be charged 3000 coins.", Play("enter StuntEnter"));
            Play("enter Trigger\nenter Pay\nenter Pay");
            // Entering the Pay trigger twice charges 3000 only once, taking 10000 to 7000.
            Assert.Equal(7000, GUIControls.TotalCoins);
            Assert.Contains("text CoinText: +$1000", Play("enter 1000Coins"));
            // The 1000 coin pickup brings the total to 8000, and its notice is gone a second
            // later.
            Assert.Equal(8000, GUIControls.TotalCoins);
            Assert.DoesNotContain("CoinText", Play("wait 1"));
        }

        [Fact]
        public void TheStuntGateIsFreeDuringTheStuntMissionAndOffersTheAdWhenShort()
        {
            // Marks missions 1, 1x, 1x1 and 2x as done and sets the house-1 start, so the relaunch
            // has mission 3x next; while that mission is in progress, Pay lets the car in and the
            // 4000 coins stay.
            foreach (string mission in new[] { "1", "1x", "1x1", "2x" }) PlayerPrefs.SetInt("CompletedMission" + mission + "Int", 1);
            foreach (string key in new[] { "StartInHouse1", "OwnHouse1" }) PlayerPrefs.SetInt(key, 1);
            PlayerPrefs.SetInt("TotalCoins", 4000);
            Play("restart\ntap PlayButton\nwait 3.1\nenter MissionPoint\nenter EnterCar1\ntap SwitchVehicle\nenter Trigger\nenter Pay");
            Assert.True(CompleteMissions.CompletingMission3x && StuntsPay.Entered);
            Assert.Equal(4000, GUIControls.TotalCoins);

            // Outside the mission, the stunt gate pauses the game and offers the ad.
            string screen = Play("restart\ntap PlayButton\nkey E\nenter StuntEnter");
            Assert.Contains("WatchVideoYes", screen);
            Assert.Contains("paused", screen);
        }
    }
}
