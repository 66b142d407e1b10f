/*
 * Exercises the helicopter and its missiles, the guns and their ammo, car damage and pedestrians.
 * Each test drives input through Play and reads the results from scene objects, from the screen
 * text and from static fields such as Bullet.Car1Totals and GunScript's counts. Those fields are
 * shared across the assembly, which is why GameTest gives each test a fresh host with its own
 * PlayerPrefs file and test parallelization is disabled. Fly is the common route into the
 * helicopter.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The helicopter and its missiles, weapons, car damage, pedestrians.</summary>
    public class CombatTests : GameTest
    {
        public CombatTests() => Play("tap PlayButton");

        /// <summary>
        /// Every helicopter test boards through this one sequence before it uses Up, Front, Left or
        /// Fire.
        /// </summary>
        void Fly() => Play("key R\nenter MissionPoint\nenter HelicopterArea\ntap SwitchVehicle");

        [Fact]
        public void TheHelicopterFliesFiresMissilesAndSoundsItsCrashAndLanding()
        {
            Fly();
            Assert.Contains("in Helicopter", Host.Screen());
            Assert.Contains("Up Down Left Right Front Back Fire", Host.Screen());
            Transform helicopter = Named("Helicopter").transform;
            // Twelve seconds of Up and three of settling must leave the helicopter above 1 unit
            // with its heading unchanged. DeltaAngle maps a heading of 359.97 to -0.03, which
            // still rounds to 0.
            Play("hold Up 12\nwait 3");
            Assert.True(helicopter.position.y > 1);
            Assert.Equal(0f, Mathf.DeltaAngle(0, helicopter.eulerAngles.y), 1);
            // Front must pitch the nose down and carry the helicopter forward along +z with no
            // sideways drift; Back pitches it up; Left turns the heading negative by more than a
            // degree.
            Play("hold Front 1");
            Vector3 velocity = helicopter.rigidbody.velocity;
            Assert.True(helicopter.forward.y < 0 && velocity.z > 0.5f && Mathf.Abs(velocity.x) < 0.01f);
            Play("hold Back 2");
            Assert.True(helicopter.forward.y > 0);
            Play("hold Left 1");
            Assert.True(Mathf.DeltaAngle(0, helicopter.eulerAngles.y) < -1);

            Play("tap Fire\nwait 0.4");
            Assert.NotNull(Host.Find("Missile R(Clone)"));
            // The scripted hits bring the saloon's total to -200, remove the right missile and
            // leave an explosion behind. The left missile entering the Audience pedestrian sets
            // its MovingForce to 0.
            Play("enter Saloon Missile R(Clone)\nhit Missile R(Clone) Saloon\nenter Audience Missile L(Clone)");
            Assert.Equal(-200, Bullet.Car1Totals);
            Assert.Null(Host.Find("Missile R(Clone)"));
            Assert.NotNull(Host.Find("MissileExplosion(Clone)"));
            Assert.Equal(0, Named("Audience").GetComponent<CharacterWalkAnimation>().MovingForce);

            Play("hit Cube Building\nhit LandingCollider Road");
            Assert.Equal(1, Host.Find("Crash Sound").GetComponent<AudioSource>().PlayCount);
            Assert.Equal(1, Host.Find("Landing Sound").GetComponent<AudioSource>().PlayCount);
        }

        [Fact]
        public void InsideHelicopterMaxTheLiftUses0Point3WhateverTheThrottle()
        {
            Fly();
            // The throttle is run high first so that the slowdown can only come from
            // HelicopterMax. The velocity is sampled 0.1 s after entering the zone, and its change
            // over the next 0.5 s gives the vertical acceleration.
            Play("hold Up 25\nenter HelicopterMax\nwait 0.1");
            Rigidbody body = Named("Helicopter").rigidbody;
            float before = body.velocity.y;
            Play("wait 0.5");
            // 0.3 of the rotor's 22241 N against 1000 kg: about -3.1 m/s² instead of the full throttle's +12.4.
            Assert.InRange((body.velocity.y - before) / 0.5f, -3.6f, -2.6f);
        }

        [Fact]
        public void AimingFiresThePistolAtItsRateAndTheAmmoTextFollows()
        {
            Assert.Contains("AimTarget", Play("key T 0.1"));
            Vector3 muzzle = Named("PistolMuzzle").transform.position;
            Assert.True(Host.Find("RealBullet(Clone)").transform.position.z > muzzle.z + 0.05f);
            Play("wait 1");
            Assert.DoesNotContain("AimTarget", Host.Screen());

            // Holding fire for 1.3 s must send at least one bullet past z = 10. The ammo text
            // shows clips before the slash and rounds after it.
            Play("hold GunButton 1.3");
            Assert.Contains(PlayerLoop.Objects, shot => shot.name == "RealBullet(Clone)" && shot.transform.position.z > 10);
            // A shot every 0.3 s while aiming.
            Assert.Equal(5, GunScript.PistolAmmoCount);
            Assert.Contains("text AmmoText: 1/5", Host.Screen());

            // Aimed from a height, the body turns about the vertical axis alone.
            Host.Player.transform.position = new Vector3(0, 10, 0);
            Play("hold GunButton 0.1");
            Assert.Equal(0f, Host.Player.transform.forward.y, 3);
        }

        [Fact]
        public void AnEmptyPistolReloadsAClipThenOffersTheAmmoAd()
        {
            // The first 3.2 s of fire empties the loaded rounds and reloads the one spare clip,
            // leaving 0 clips and 10 rounds. The next 3.4 s empties those rounds, so the text
            // reads 0/0 and the ammo ad is offered.
            Play("hold GunButton 3.2");
            Assert.Equal((0, 10), (GunScript.PistolClipCount, GunScript.PistolAmmoCount));
            string screen = Play("hold GunButton 3.4");
            Assert.Contains("text AmmoText: 0/0", screen);
            Assert.Contains("WatchAmmoVideoYes", screen);
            Assert.True(GunScript.AmmoWatchVideo);
        }

        [Fact]
        public void RoundsOverAClipAreFoldedIntoClips()
        {
            Play("key Q");
            // 10 rounds and 3 more: one clip more and 3 rounds.
            Assert.Equal((2, 3), (GunScript.PistolClipCount, GunScript.PistolAmmoCount));
        }

        [Fact]
        public void TheWeaponBoxCyclesOnlyThroughTheOwnedGunsAndABoughtGunIsTakenInHand()
        {
            // With only the pistol owned, the box keeps the pistol in hand. A bought gun is taken
            // in hand at once, and after the AK is bought each tap alternates between pistol and
            // AK.
            Play("tap WeaponBox");
            Assert.True(GUIControls.WithPistol);
            Play("enter WeaponShopEnter\nenter BuyGun2\ntap BuyGunYes\nleave BuyGun2");
            Assert.True(GUIControls.WithAK);
            Play("tap WeaponBox");
            Assert.True(GUIControls.WithPistol);
            Play("tap WeaponBox");
            Assert.True(GUIControls.WithAK);
            Play("tap WeaponBox");
            Assert.True(GUIControls.WithPistol);

            // The M4 bought with the pistol in hand.
            string screen = Play("enter BuyGun3\ntap BuyGunYes\nleave BuyGun3");
            Assert.True(GUIControls.WithM4);
            Assert.Contains("M4Texture", screen);
            Assert.Contains("text AmmoText: 1/30", screen);
            // Key X cycles the owned guns in the fixed order pistol, AK, M4 and then wraps around.
            Play("key X");
            Assert.True(GUIControls.WithPistol);
            Play("key X");
            Assert.True(GUIControls.WithAK);
            Play("key X");
            Assert.True(GUIControls.WithM4);

            // The AK bought with the M4 in hand.
            Assert.Contains("AKTexture", Play("enter BuyGun2\ntap BuyGunYes\nleave BuyGun2"));
            Assert.True(GUIControls.WithAK);
        }

        [Fact]
        public void TheTenthHitExplodesOnlyThatCarAndReloadingHealsIt()
        {
            GameObject saloon = Named("Saloon");
            // Nine hits leave the saloon intact and the tenth blows it up; only Car1's flag
            // changes. The blown saloon shows its Explosion child and the Blown material and loses
            // SeekSteer, while the Pickup keeps its own.
            for (int i = 0; i < 9; i++) Play("hit RealBullet Saloon");
            Assert.False(Bullet.Car1Exploded);
            Play("hit RealBullet Saloon");
            Assert.True(Bullet.Car1Exploded);
            Assert.False(Bullet.Car2Exploded);
            Assert.True(Named("Explosion", saloon).activeSelf);
            Assert.Equal("Blown", saloon.GetComponentInChildren<MeshRenderer>().material.name);
            Assert.Null(saloon.GetComponent<SeekSteer>());
            Assert.NotNull(Named("Pickup").GetComponent<SeekSteer>());

            Play("tap PauseButton\ntap PauseRestart");
            Assert.Equal(100, Bullet.Car1Totals);
            Assert.False(Bullet.Car1Exploded);
        }

        [Fact]
        public void ABulletCopyDiesOnContactAndTheRealBulletDoesNot()
        {
            // The aimed bullet clone is destroyed by its hit, while the scene's own RealBullet
            // survives its hit; across the two hits the saloon ends at 80.
            Play("key T 0.1\nhit RealBullet(Clone) Saloon\nhit RealBullet Saloon");
            Assert.Null(Host.Find("RealBullet(Clone)"));
            Assert.NotNull(Host.Find("RealBullet"));
            Assert.Equal(80, Bullet.Car1Totals);
        }

        [Fact]
        public void PedestriansWalkTurnAndFallWhenACarHitsThem()
        {
            GameObject walker = Named("Audience");
            Vector3 start = walker.transform.position;
            // The walker gains about 1 unit in z per second. TurnRight turns it to 90 degrees, and
            // a sedan hit freezes its position and disables its Animation.
            Play("wait 1");
            Assert.Equal(start.z + 1, walker.transform.position.z, 1);
            Play("enter TurnRight Audience");
            Assert.Equal(90f, walker.transform.eulerAngles.y, 1);
            Play("hit Audience Sedan");
            Vector3 stopped = walker.transform.position;
            Play("wait 1");
            Assert.Equal(stopped, walker.transform.position);
            Assert.False(walker.GetComponent<Animation>().enabled);
        }
    }
}
