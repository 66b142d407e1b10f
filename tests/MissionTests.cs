/*
 * Plays the missions from the marker and checks their rewards, their failure when time runs out,
 * and the conditions each one needs. StartWith must come first in each test, because it writes the
 * PlayerPrefs for a game saved in house 1 with $10000 before tapping play. Done missions are
 * written as CompletedMission keys; the names in the order they are played are 1, 1x, 1x1, 2x, 3x,
 * 2, 3, 10, 4 and 5. Completion is read back from static flags on CompleteMissions and from the
 * coin total.
 */
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The ten missions from the marker, in the game's order.</summary>
    public class MissionTests : GameTest
    {
        /// <summary>Loads FreeRoam from a game saved in house 1 with the given missions done.</summary>
        void StartWith(params string[] done)
        {
            foreach (string key in new[] { "StartInHouse1", "OwnHouse1" }) PlayerPrefs.SetInt(key, 1);
            PlayerPrefs.SetInt("TotalCoins", 10000);
            foreach (string mission in done) PlayerPrefs.SetInt("CompletedMission" + mission + "Int", 1);
            Play("tap PlayButton\nwait 3.1");
        }

        const string Mission1 = "enter MissionPoint\nenter MissionGTA\nenter FinishPoint\nwait 2";

        [Fact]
        public void AllTenMissionsCanBePlayedToTheirEnd()
        {
            StartWith();
            Play(Mission1);
            Assert.True(CompleteMissions.CompletedMission1);
            // Mission 1x buys house 2 and saves there, 1x1 buys the M4 and leaves the gun store,
            // and 2x buys car 1 and drives it.
            Play("enter MissionPoint\nenter House 2\ntap BuyBuildingYes\ntap SaveGameYes\nwait 2");
            Assert.True(CompleteMissions.CompletedMission1x);
            Play("enter MissionPoint\nenter WeaponShopEnter\nenter BuyGun3\ntap BuyGunYes\nenter GunStoreExit\nwait 3");
            Assert.True(CompleteMissions.CompletedMission1x1);
            Play("enter MissionPoint\nenter GarageEnter\nenter BuyCar1\ntap BuyCarYes\nenter GarageExit\nenter EnterCar15\ntap SwitchVehicle\nwait 2");
            Assert.True(CompleteMissions.CompletedMission2x);
            // Each later step first leaves the current vehicle and its trigger, so the marker is
            // entered on foot; entering it in a vehicle only shows a hint.
            Play("tap SwitchVehicle\nleave EnterCar15\nenter MissionPoint\nenter EnterCar15\ntap SwitchVehicle\nenter StuntEnter\nenter Pay\nenter 1500Coins\nwait 2");
            Assert.True(CompleteMissions.CompletedMission3x);
            Play("tap SwitchVehicle\nleave EnterCar15\nenter MissionPoint\nenter EnterCar3\ntap SwitchVehicle\nenter FinishPoint\nwait 2");
            Assert.True(CompleteMissions.CompletedMission2);
            Play("tap SwitchVehicle\nleave EnterCar3\nenter MissionPoint\nenter EnterCar3\ntap SwitchVehicle\nenter Mission3PickUpPoint\nenter FinishPoint\nwait 2");
            Assert.True(CompleteMissions.CompletedMission3);
            Play("tap SwitchVehicle\nleave EnterCar3\nenter MissionPoint\nenter HelicopterArea\ntap SwitchVehicle\n" +
                 "enter PickUpPoint1\nenter PickUpPoint2\nenter PickUpPoint3\nenter Mission10FinishPoint\nwait 2");
            Assert.True(CompleteMissions.CompletedMission10);
            Play("tap SwitchVehicle\nleave HelicopterArea\nenter MissionPoint\nenter BuggyEnter\ntap SwitchVehicle\nenter FinishPoint\nwait 3.5");
            Assert.True(CompleteMissions.CompletedMission4);
            // The first BlowBomb tap happens inside both zones and does nothing; only the tap
            // after leaving them completes the last mission.
            Play("tap SwitchVehicle\nleave BuggyEnter\nenter MissionPoint\nenter Mission5PickUpPoint\nenter DangerZone\nenter BombZone\n" +
                 "tap BlowBomb\nleave BombZone\nleave DangerZone");
            string end = Play("tap BlowBomb");
            Assert.True(CompleteMissions.CompletedMission5);
            Assert.Contains("text GameText: Mission Completed.Thank you for playing!", end);
            // 10000 to start, -10000 house, -1500 M4, -5000 car, +1500 stunt coins, and 5000 for each of eight missions.
            Assert.Contains("text CoinsText: $35000", end);
        }

        [Fact]
        public void TheMarkerStartsTheNextUnfinishedMissionAndEachRewardIsPaidOnce()
        {
            StartWith();
            Assert.Contains("Mission 1: Get the box", Play("enter MissionPoint"));
            // Entering the finish a second time pays nothing more: 10000 plus one 5000 reward
            // gives 15000, and the marker moves on to mission 2.
            Play("enter MissionGTA\nenter FinishPoint\nwait 2\nenter FinishPoint\nwait 2");
            Assert.Equal(15000, GUIControls.TotalCoins);
            Assert.Contains("text GameText: Mission 2: Buy a building and save a game there.", Play("enter MissionPoint"));

            // The police car mission pays nothing when its finish is walked into, and once when driven in.
            Play("restart");
            StartWith("1", "1x", "1x1", "2x", "3x");
            Assert.Contains("Mission 6", Play("enter MissionPoint"));
            // Walking into the finish after stepping out of car 3 leaves the coins at 10000.
            // Driving in completes the mission and pays once, bringing the total to 15000.
            Play("enter EnterCar3\ntap SwitchVehicle\ntap SwitchVehicle\nleave EnterCar3\nenter FinishPoint\nwait 4");
            Assert.Equal(10000, GUIControls.TotalCoins);
            Play("enter EnterCar3\ntap SwitchVehicle\nenter FinishPoint\nwait 4");
            Assert.True(CompleteMissions.CompletedMission2);
            Assert.Equal(15000, GUIControls.TotalCoins);
        }

        [Fact]
        public void AMissionFailsWhenItsTimeRunsOutAndIsRetriedFromTheBeginning()
        {
            StartWith();
            // While the mission runs, the marker's collider is off. After 300.1 s more the mission
            // fails, its timer text disappears and MissionsCompleting clears. Three seconds later
            // the marker restarts mission 1, and no FinishPoint is found.
            Play("enter MissionPoint\nenter MissionGTA\nwait 1");
            Assert.False(Host.Find("MissionPoint").GetComponent<CapsuleCollider>().enabled);
            string screen = Play("wait 300.1");
            Assert.Contains("text GameText: Mission Failed", screen);
            Assert.DoesNotContain("TimeLeftText", screen);
            Assert.False(CompleteMissions.MissionsCompleting);
            Assert.Contains("Mission 1: Get the box", Play("wait 3\nenter MissionPoint"));
            Assert.Null(Host.Find("FinishPoint"));
        }

        [Fact]
        public void AFailedCarMissionDoesNotCompleteLater()
        {
            StartWith("1", "1x", "1x1");
            // The car is bought only after the 301 s limit has passed, so driving it completes
            // nothing: 10000 minus the 5000 car leaves 5000.
            Play("enter MissionPoint\nwait 301\nenter GarageEnter\nenter BuyCar1\ntap BuyCarYes\nenter GarageExit\nenter EnterCar15\ntap SwitchVehicle\nwait 2");
            Assert.False(CompleteMissions.CompletedMission2x);
            Assert.Equal(5000, GUIControls.TotalCoins);
        }

        [Fact]
        public void DrivingIntoTheMarkerOnlyShowsTheHint()
        {
            StartWith();
            // Entering the marker in a car only shows the hint and starts nothing, and leaving the
            // marker clears the text.
            string screen = Play("enter EnterCar1\ntap SwitchVehicle\nenter MissionPoint");
            Assert.Contains("text GameText: Step out of the vehicle to complete missions", screen);
            Assert.False(CompleteMissions.MissionsCompleting);
            Assert.DoesNotContain("GameText", Play("leave MissionPoint"));
        }

        [Fact]
        public void TheManCannotBePickedUpOnFoot()
        {
            StartWith("1", "1x", "1x1", "2x", "3x", "2");
            Assert.Contains("Mission 7", Play("enter MissionPoint"));
            string screen = Play("enter Mission3PickUpPoint");
            Assert.Contains("text GameText: You must get a vehicle to pick him up.", screen);
            Assert.False(ObjectPickup.PickedUpPerson);
        }

        [Fact]
        public void TheBombGoesOffOnlyOutsideTheDangerZone()
        {
            // Neither tap inside the zones, nor leaving only the bomb zone, sets BlowUpCar. Only a
            // tap after leaving the danger zone blows the car to its Blown material, and the
            // mission then does not fail when its time runs out.
            StartWith("1", "1x", "1x1", "2x", "3x", "2", "3", "10", "4");
            Play("enter MissionPoint\nenter Mission5PickUpPoint\nenter DangerZone\nenter BombZone\ntap BlowBomb\ntap BlowBomb");
            Assert.False(CompleteMissions.BlowUpCar);
            Play("leave BombZone");
            Assert.False(CompleteMissions.BlowUpCar);
            Play("leave DangerZone\ntap BlowBomb");
            Assert.True(CompleteMissions.BlowUpCar);
            Assert.Equal("Blown", Host.Find("BombCar").GetComponentInChildren<MeshRenderer>().material.name);
            Assert.DoesNotContain("Mission Failed", Play("wait 300.1"));
        }
    }
}
