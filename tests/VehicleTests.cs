using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Jobs 3, 4 and 5: entering and leaving vehicles, driving, traffic.</summary>
    public class VehicleTests : GameTest
    {
        public VehicleTests() => Play("tap PlayButton");

        static bool Parked(string name) => !Named(name).GetComponent<SeekSteer>().enabled && Named(name).rigidbody.isKinematic;

        [Fact]
        public void TheTruckIsEnteredFromItsZoneAndLeftAtItsGetOutPosition()
        {
            Assert.Contains("on foot", Play("enter TruckEnter"));
            Assert.Contains("SwitchVehicle", Host.Screen());

            string inside = Play("tap SwitchVehicle");
            Assert.Contains("in Truck", inside);
            Assert.Contains("panels: PauseGameObject Canvas", inside);
            Assert.Equal("PlayerCar", Named("Truck").tag);
            Assert.True(Named("Truck").GetComponentInChildren<Camera>().enabled);

            Assert.Contains("player at (-23.0, 0.0, 10.0) on foot", Play("tap SwitchVehicle"));
        }

        [Fact]
        public void TheEnteredCarDrivesFromTheAxesAndCarControlsSetsTheTruckWheels()
        {
            Play("enter Car1Area\nenter EnterCar1\ntap SwitchVehicle\naxis Vertical 1\nwait 1");
            Assert.Equal(20f, Named("Sedan 2").transform.position.z - 40f, 0);
            WheelCollider wheel = Named("FR", Named("Truck")).GetComponent<WheelCollider>();
            Assert.Equal(1f, wheel.motorTorque);
            Assert.Equal(1.5f, Named("Truck").GetComponentInChildren<AudioSource>().pitch);
        }

        [Fact]
        public void TrafficFollowsItsWaypointsAndParksForAnotherCar()
        {
            Vector3 start = Named("Saloon").transform.position;
            Play("wait 10");
            Assert.NotEqual(start, Named("Saloon").transform.position);
            Assert.True(Named("Saloon").GetComponentInChildren<RotateWheels>().enabled);

            Play("enter Saloon Sedan");
            Assert.True(Parked("Saloon"));
            Play("leave Saloon Sedan");
            Assert.False(Parked("Saloon"));
        }

        [Fact]
        public void NoVehicleIsEnteredWhilePausedOrWithTheOptionsOpen()
        {
            Play("enter TruckEnter\ntap PauseButton\ntap SwitchVehicle");
            Assert.Contains("on foot", Host.Screen());
            Play("tap PauseControls\ntap SwitchVehicle");
            Assert.Contains("on foot", Host.Screen());
            Play("tap OptionsBack\ntap PauseResume\ntap SwitchVehicle");
            Assert.Contains("in Truck", Host.Screen());
        }

        [Fact]
        public void AnExplodedCarCannotBeEntered()
        {
            for (int i = 0; i < 10; i++) Play("hit RealBullet Sedan 2");
            Play("enter EnterCar1\ntap SwitchVehicle");
            Assert.True(Bullet.Car6Exploded);
            Assert.Contains("on foot", Host.Screen());
        }

        [Fact]
        public void TheHelicopterStaysLockedWithItsNoticeBeforeMission8()
        {
            string screen = Play("enter HelicopterArea");
            Assert.Contains("text HelicopterText: You can unlock this helicopter while completing mission 8.", screen);
            Assert.DoesNotContain("SwitchVehicle", screen);
            Assert.DoesNotContain("HelicopterText", Play("wait 3"));
        }

        [Fact]
        public void AStoppedCarDrivesOnWhenItsAreaIsLeftUnlessThePlayerDroveIt()
        {
            Play("enter SedanNewArea");
            Assert.True(Parked("SedanNew"));
            Play("leave SedanNewArea");
            Assert.False(Parked("SedanNew"));

            Play("enter SportscarNewArea\nenter EnterCar8\ntap SwitchVehicle\ntap SwitchVehicle\nleave SportscarNewArea");
            Assert.False(Named("SportscarNew").GetComponent<SeekSteer>().enabled);

            // A car parked by another car stays parked when the player walks out of its area.
            Play("enter Sportscar Saloon\nenter Car5Area\nleave Car5Area");
            Assert.True(Parked("Sportscar"));
        }

        [Fact]
        public void TiltSteeringTurnsTheCarFromTheTilt()
        {
            Play("enter Car1Area\nenter EnterCar1\ntap SwitchVehicle\ntilt 0.5\nwait 1");
            Assert.Equal(0f, Named("Sedan 2").transform.eulerAngles.y, 1);
            Play("tap PauseButton\ntap PauseControls\ntap OptionsTilt\ntap OptionsBack\ntap PauseResume\nwait 1");
            Assert.InRange(Named("Sedan 2").transform.eulerAngles.y, 30f, 32f);
        }
    }
}
