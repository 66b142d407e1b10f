/*
 * Plays the free-roam level through input strings and checks vehicles: entering from a zone and
 * getting out, driving and wheel settings from the axes, and traffic that follows waypoints and
 * parks when another car or the player enters its area. It also checks that entry is blocked while
 * paused, with the options open, for an exploded car, and for the locked helicopter. The last test
 * compares a car's yaw before and after a one-second drive under each steering scheme.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Entering and leaving vehicles, driving, traffic.</summary>
    public class VehicleTests : GameTest
    {
        /// <summary>
        /// Each test starts from a tap on the Play button.
        /// </summary>
        public VehicleTests() => Play("tap PlayButton");

        /// <summary>
        /// A car counts as parked only when its SeekSteer is off and its rigidbody is kinematic.
        /// </summary>
        static bool Parked(string name) => !Named(name).GetComponent<SeekSteer>().enabled && Named(name).rigidbody.isKinematic;

        [Fact]
        public void TheTruckIsEnteredFromItsZoneAndLeftAtItsGetOutPosition()
        {
            Assert.Contains("on foot", Play("enter TruckEnter"));
            Assert.Contains("SwitchVehicle", Host.Screen());

            string inside = Play("tap SwitchVehicle");
            Assert.Contains("in Truck", inside);
            Assert.Contains("panels: PauseGameObject Canvas", inside);
            // While the player drives it, the truck is tagged PlayerCar and its own camera is on.
            Assert.Equal("PlayerCar", Named("Truck").tag);
            Assert.True(Named("Truck").GetComponentInChildren<Camera>().enabled);

            // Getting out places the player at the truck's get-out spot, (-23, 0, 10).
            Assert.Contains("player at (-23.0, 0.0, 10.0) on foot", Play("tap SwitchVehicle"));
        }

        [Fact]
        public void TheEnteredCarDrivesFromTheAxesAndCarControlsSetsTheTruckWheels()
        {
            Play("enter Car1Area\nenter EnterCar1\ntap SwitchVehicle\naxis Vertical 1\nwait 1");
            // Full forward throttle for one second moves Sedan 2, entered through EnterCar1, about
            // 20 units along z from 40; precision 0 compares whole units.
            Assert.Equal(20f, Named("Sedan 2").transform.position.z - 40f, 0);
            // The truck's front wheel still takes torque 1 and, later, steer -1 from the same
            // axes, and its audio pitch reads 1.5.
            WheelCollider wheel = Named("FR", Named("Truck")).GetComponent<WheelCollider>();
            Assert.Equal(1f, wheel.motorTorque);
            Assert.Equal(1.5f, Named("Truck").GetComponentInChildren<AudioSource>().pitch);
            Play("axis Vertical 0\naxis Horizontal -1\nwait 0.1");
            Assert.Equal(-1f, wheel.steerAngle);
        }

        [Fact]
        public void TrafficFollowsItsWaypointsAndParksForAnotherCar()
        {
            Vector3 start = Named("Saloon").transform.position;
            Play("wait 10");
            // Ten seconds is enough for Saloon to leave its start with its wheels turning.
            Assert.NotEqual(start, Named("Saloon").transform.position);
            Assert.True(Named("Saloon").GetComponentInChildren<RotateWheels>().enabled);

            // Sedan entering Saloon's area parks it, and leaving releases it.
            Play("enter Saloon Sedan");
            Assert.True(Parked("Saloon"));
            Play("leave Saloon Sedan");
            Assert.False(Parked("Saloon"));
        }

        [Fact]
        public void NoVehicleIsEnteredWhilePausedOrWithTheOptionsOpen()
        {
            // Tapping SwitchVehicle does nothing while paused or with the controls options open,
            // and works once both are closed.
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
            // Ten bullet hits explode Sedan 2, and entering through its zone then leaves the
            // player on foot.
            for (int i = 0; i < 10; i++) Play("hit RealBullet Sedan 2");
            Play("enter EnterCar1\ntap SwitchVehicle");
            Assert.True(Bullet.Car6Exploded);
            Assert.Contains("on foot", Host.Screen());
        }

        [Fact]
        public void TheHelicopterStaysLockedWithItsNoticeBeforeMission8()
        {
            string screen = Play("enter HelicopterArea");
            // The notice shows without a SwitchVehicle button and is gone after 3 seconds.
            Assert.Contains("text HelicopterText: You can unlock this helicopter while completing mission 8.", screen);
            Assert.DoesNotContain("SwitchVehicle", screen);
            Assert.DoesNotContain("HelicopterText", Play("wait 3"));
        }

        [Fact]
        public void AStoppedCarDrivesOnWhenItsAreaIsLeftUnlessThePlayerDroveIt()
        {
            // Walking into a car's area parks the car, and walking out starts it again.
            Play("enter SedanNewArea");
            Assert.True(Parked("SedanNew"));
            Play("leave SedanNewArea");
            Assert.False(Parked("SedanNew"));

            // Once the player has driven SportscarNew and got out, leaving the area keeps its
            // steering off.
            Play("enter SportscarNewArea\nenter EnterCar8\ntap SwitchVehicle\ntap SwitchVehicle\nleave SportscarNewArea");
            Assert.False(Named("SportscarNew").GetComponent<SeekSteer>().enabled);

            // A car parked by another car stays parked when the player walks out of its area.
            foreach (var (car, area) in new[] { ("Sportscar", "Car5Area"), ("Saloon 2", "Car2Area") })
            {
                Play($"enter {car} Saloon\nenter {area}\nleave {area}");
                Assert.True(Parked(car));
            }
        }

        [Fact]
        public void TiltSteeringTurnsEveryCarFromTheTiltUntilWheelIsChosen()
        {
            // Turn drives the car for one second, gets out, and returns the signed yaw change from
            // DeltaAngle, which lies in -180 to 180, so a heading that wraps past 0 or 360 still
            // reads as a small turn.
            float Turn(string zone, string car)
            {
                float before = Named(car).transform.eulerAngles.y;
                Play($"enter {zone}\ntap SwitchVehicle\nwait 1\ntap SwitchVehicle\nleave {zone}");
                return Mathf.DeltaAngle(before, Named(car).transform.eulerAngles.y);
            }
            // Choose picks a steering scheme through the pause and controls menus and then
            // resumes.
            string Choose(string scheme) => Play($"tap PauseButton\ntap PauseControls\ntap {scheme}\ntap OptionsBack\ntap PauseResume");

            // Buys car 1 so the Challenger can be entered, then holds a 0.5 tilt for every later
            // drive.
            Play("key Q\nenter GarageEnter\nenter BuyCar1\ntap BuyCarYes\nenter GarageExit\ntilt 0.5");
            // Without the tilt scheme the Challenger keeps its heading to one decimal place.
            Assert.Equal(0f, Turn("EnterCar15", "Challenger"), 1);
            Choose("OptionsTilt");
            foreach (var (zone, car) in new[] { ("TruckEnter", "Truck"), ("EnterCar2", "Saloon 2"), ("EnterCar15", "Challenger") })
                Assert.InRange(Turn(zone, car), 29f, 32f);
            Choose("OptionsWheel");
            // Choosing the wheel scheme stops the tilt from turning the car again.
            Assert.Equal(0f, Turn("EnterCar15", "Challenger"), 1);
        }
    }
}
