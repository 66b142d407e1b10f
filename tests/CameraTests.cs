/*
 * Drives the game with scripted input and checks the cameras, the minimap icons, the virtual jump
 * button and the ray sensor's log. GameTest launches a fresh host for every test, and this class's
 * constructor then taps the play button, so each scenario starts in the running level on foot.
 * Commands go through Play one per line. Assertions read positions and angles straight off scene
 * objects found with Named or PlayerLoop.Objects.
 */
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;
using Xunit;

namespace Tests
{
    /// <summary>The cameras, jumping and moving, the minimap, the ray sensor.</summary>
    public class CameraTests : GameTest
    {
        public CameraTests() => Play("tap PlayButton");

        /// <summary>
        /// Counts only objects whose direct parent is the minimap, so an icon nested one level
        /// deeper would not be counted.
        /// </summary>
        static int Icons(MiniMapController map) => PlayerLoop.Objects.Count(g => g.transform.parent == map.transform);

        /// <summary>
        /// True when the target lies within 30 degrees of the camera's forward axis; distance and
        /// anything standing in between are ignored.
        /// </summary>
        static bool InView(GameObject camera, GameObject target) =>
            Vector3.Angle(camera.transform.forward, target.transform.position - camera.transform.position) < 30;

        [Fact]
        public void TheCamerasOrbitCycleAndFollowTheirTargets()
        {
            GameObject orbit = Named("PlayerCamera"), player = Host.Player;
            Vector3 smooth = Named("SmoothCamera").transform.forward;
            // A 128-pixel horizontal drag is expected to yaw the orbit camera to 25 degrees but
            // turn the smooth camera by only 5, both compared to one decimal place.
            Play("drag 128 0");
            Assert.Equal(25f, orbit.transform.eulerAngles.y, 1);
            Assert.Equal(5f, Vector3.Angle(smooth, Named("SmoothCamera").transform.forward), 1);
            Assert.True(InView(orbit, player));
            Play("hold GunButton 0.1");
            Assert.Equal(player.transform.position + orbit.transform.rotation * new Vector3(0, 0.7f, -0.9f), orbit.transform.position);

            Play("tap ChangeCam");
            Assert.Equal(2.5f, orbit.GetComponent<CameraOrbit>().Distance);
            Play("axis Mouse X 1\nwait 0.1\naxis Mouse X 0");
            Assert.Equal(75f, Named("FreeLookCamera").transform.localEulerAngles.y, 1);
            Play("key N 1");
            Assert.True(InView(Named("RotateCamera"), player) && InView(Named("FollowCamera"), player));

            // After 2 s of driving, the camera parented to Sedan 2 must face that car, and the
            // follow camera must sit exactly 7.5 units straight above it.
            Play("enter Car1Area\nenter EnterCar1\ntap SwitchVehicle\naxis Vertical 1\nwait 2");
            Assert.True(InView(Named("Camera", Named("Sedan 2")), Named("Sedan 2")));
            Assert.Equal(Named("Sedan 2").transform.position + new Vector3(0, 7.5f, 0), Named("FollowCamera").transform.position);
            Play("axis Vertical 0\nkey R\ntap SwitchVehicle\nleave EnterCar1\nenter MissionPoint\nenter HelicopterArea\ntap SwitchVehicle\nhold Up 12");
            Assert.True(InView(Named("HelicopterCamera"), Named("Helicopter")));

        }

        [Fact]
        public void TheOrbitPitchStaysWithinItsLimits()
        {
            // Each 720-pixel vertical drag overshoots the limit, so the static pitch clamps at -20
            // one way and, after two drags back, at 80 the other way.
            Play("drag 0 720");
            Assert.Equal(-20f, CameraOrbit.y);
            Play("drag 0 -720\ndrag 0 -720");
            Assert.Equal(80f, CameraOrbit.y);
        }

        [Fact]
        public void ChangeCamGoesNormalFarCloseNormal()
        {
            CarCamera car = Named("Camera", Named("Saloon")).GetComponent<CarCamera>();
            HelicopterCameraNew helicopter = Named("HelicopterCamera").GetComponent<HelicopterCameraNew>();
            // The first tap leaves normal, so the taps give far, close and then normal again; the
            // last tuple (4, 2, 8) is therefore also the starting setting. The saloon's car camera
            // and the helicopter camera change together on each tap.
            foreach (var (distance, height, flying) in new[] { (5.5f, 3f, 10f), (3f, 1.2f, 6f), (4f, 2f, 8f) })
            {
                Play("tap ChangeCam");
                Assert.Equal((distance, height, flying), (car.distance, car.height, helicopter.distance));
            }
        }

        [Fact]
        public void TheTouchCameraPansTurnsAndZoomsOneGestureAtATime()
        {
            GameObject map = Named("MapCamera");
            Play("drag 72 0\ndrag 72 0");
            Assert.Equal(-2f, map.transform.position.x, 3);
            Play("pinch 1 90\npinch 1 90");
            Assert.Equal(180f, map.transform.eulerAngles.z, 1);
            Play("pinch 2\npinch 2");
            Assert.Equal(1.25f, map.GetComponent<Camera>().orthographicSize, 3);
        }

        [Fact]
        public void TheJumpButtonPressesTheVirtualJumpAndNMovesTheCharacter()
        {
            // Touches the button's rect directly instead of through Play, so the virtual Jump
            // state can be read between frames: pressed one frame after touch-down, released one
            // frame after lift-off.
            int finger = Input.BeginTouch(Named("JumpButton").GetComponent<GUITexture>().pixelInset.center);
            PlayerLoop.Frame();
            Assert.True(CrossPlatformInputManager.GetButton("Jump"));
            Input.EndTouch(finger);
            PlayerLoop.Frame();
            Assert.False(CrossPlatformInputManager.GetButton("Jump"));

            Play("key N 1");
            Assert.Equal(3f, Host.Player.transform.position.z, 1);
        }

        [Fact]
        public void EachMarkedObjectHasAnIconAtItsOffsetFromThePlayerAndLosesItWhenDestroyed()
        {
            MiniMapController map = Named("MiniMap").GetComponent<MiniMapController>();
            Play("wait 0.1");
            Assert.Equal(6, Icons(map));
            // The first MapIcon clone under the minimap is expected to be House 1's. Its local
            // position is the house's offset from the player, with world x and z mapped to icon x
            // and y, times MapScale: an offset of (4, 1, -2) with MapScale 0.5 gives (2, -1, 0).
            Transform house = Named("House 1").transform, icon = Named("MapIcon(Clone)", map.gameObject).transform;
            Vector3 offset = house.position - Host.Player.transform.position;
            Assert.Equal(new Vector3(offset.x, offset.z, 0) * map.MapScale, icon.localPosition);

            // Firing from the helicopter raises the count to eight, and a missile hitting the road
            // drops it to seven, so destroying a marked object removes its icon.
            Play("key R\nenter MissionPoint\nenter HelicopterArea\ntap SwitchVehicle\ntap Fire\nwait 0.4");
            Assert.Equal(8, Icons(map));
            Play("hit Missile R(Clone) Road\nwait 0.1");
            Assert.Equal(7, Icons(map));
        }

        [Fact]
        public void TheRaySensorLogsThePlayerStraightAhead()
        {
            // GameTest silences standard error, so it is captured again here because the sensor's
            // hits are read from that stream; the hit must be absent at first and present after
            // entering GarageEnter.
            var log = new StringWriter();
            System.Console.SetError(log);
            Play("wait 0.1");
            Assert.DoesNotContain("Hit Player", log.ToString());
            Play("enter GarageEnter");
            Assert.Contains("Hit Player", log.ToString());
        }
    }
}
