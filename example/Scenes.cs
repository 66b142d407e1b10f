/*
 * Builds the game's levels in code. Register pairs the names "StartScreen" and "FreeRoam" with
 * builder methods that PlayerLoop can run. Each builder makes GameObjects through the small
 * helpers Obj, Trigger, Button and Label, then wires them into the game's scripts. It uses public
 * fields directly, or Set, which writes any instance field by name through reflection so numbered
 * fields can be filled in loops. In FreeRoam each object is made before the script field that
 * holds it. The Vehicle records are kept in a dictionary by name, so the different numberings in
 * CarNames and BulletNames resolve to the same cars.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.Characters.ThirdPerson;
using UnityStandardAssets.Utility;

namespace Example
{
    /// <summary>
    /// Builds the game's two levels in code, as the Unity editor's scenes would hold them: only the
    /// objects the scripts look up or that play needs, named and tagged as the scripts compare them.
    /// </summary>
    public static class Scenes
    {
        /// <summary>The traffic and bought cars as GUIControls numbers them (Car1 … Car17).</summary>
        public static readonly string[] CarNames =
        {
            "Sedan 2", "Saloon 2", "CopCar", "Saloon", "Sportscar", "Pickup", "Sedan", "SportscarNew", "PickupNew",
            "SedanNew", "SaloonNew", "CopCarNew", "Sedan2New", "Saloon2New", "Challenger", "Porsche", "California"
        };

        /// <summary>Bullet's numbering of the same vehicles (Car1 … Car19).</summary>
        static readonly string[] BulletNames =
        {
            "Saloon", "Pickup", "CopCar", "Sportscar", "Saloon 2", "Sedan 2", "Sedan", "SportscarNew", "PickupNew", "SedanNew",
            "SaloonNew", "CopCarNew", "Sedan2New", "Saloon2New", "Buggy", "Truck", "Challenger", "Porsche", "California"
        };

        /// <summary>
        /// Running index of the buttons made in the current level; each builder resets it to 0 so
        /// rects are laid out afresh per level.
        /// </summary>
        static int buttons;

        public static void Register()
        {
            // Host calls this once per process; each name is paired with the method that fills the
            // level with objects.
            PlayerLoop.RegisterLevel("StartScreen", BuildStartScreen);
            PlayerLoop.RegisterLevel("FreeRoam", BuildFreeRoam);
        }

        /// <summary>
        /// When a parent is given, the position is local to it; a tag is only set when one is
        /// passed. Components the caller adds afterwards land on an object that may already be
        /// inactive.
        /// </summary>
        static GameObject Obj(string name, Vector3 position, Transform parent = null, string tag = null, bool active = true)
        {
            var g = new GameObject(name);
            if (parent != null) g.transform.parent = parent;
            g.transform.localPosition = position;
            if (tag != null) g.tag = tag;
            g.SetActive(active);
            return g;
        }

        /// <summary>
        /// A cube-shaped trigger box with every side equal to size (4 by default); the enter, stay
        /// and leave commands in Host act on objects like these.
        /// </summary>
        static GameObject Trigger(string name, Vector3 position, Transform parent = null, string tag = null, bool active = true, float size = 4f)
        {
            GameObject g = Obj(name, position, parent, tag, active);
            BoxCollider box = g.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(size, size, size);
            return g;
        }

        /// <summary>A screen button with a rect of its own, under the panel that shows it.</summary>
        static GUITexture Button(string name, Transform panel)
        {
            GUITexture button = Obj(name, Vector3.zero, panel).AddComponent<GUITexture>();
            int i = buttons++;
            // Fourteen buttons to a row, 90 px apart across and 70 px between rows, each 80×60.
            // The sixteenth button (i = 15) sits at x = 10 + 1·90 = 100, y = 10 + 1·70 = 80.
            button.pixelInset = new Rect(10 + i % 14 * 90, 10 + i / 14 * 70, 80, 60);
            return button;
        }

        static Text Label(string name, Transform parent, bool enabled = false)
        {
            Text text = Obj(name, Vector3.zero, parent).AddComponent<Text>();
            text.enabled = enabled;
            return text;
        }

        /// <summary>
        /// Reaches public and non-public instance fields alike. A name the type lacks makes
        /// GetField return null, and SetValue then throws NullReferenceException, so every name
        /// passed in must match a field exactly.
        /// </summary>
        static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

        static void BuildStartScreen()
        {
            // With the counter reset, PlayButton and MoreCars take the first two button rects.
            buttons = 0;
            Obj("Main Camera", new Vector3(0, 1, -10), tag: "MainCamera").AddComponent<Camera>();
            GameObject hud = Obj("HUD", Vector3.zero);
            StartScreenScript start = Obj("StartScreen", Vector3.zero).AddComponent<StartScreenScript>();
            start.PlayButton = Button("PlayButton", hud.transform);
            start.MoreCars = Button("MoreCars", hud.transform);
            start.LoadingScreen = Obj("LoadingScreen", Vector3.zero, hud.transform);
        }

        /// <summary>
        /// Handles to the parts of one built car that other scripts are wired to.
        /// </summary>
        class Vehicle
        {
            public GameObject Root, Camera, GetOut, Explosion;
        }

        /// <summary>
        /// The root is tagged "AICars" on the "AIVehicle" layer, and its controller starts
        /// disabled. The zone trigger sits 2 units to the car's left. An area trigger of size 12 is
        /// added only when areaName is given, and its tag may be null. SeekSteer is added only when
        /// waypoints are passed. The root is deactivated last, after every child and component is
        /// in place.
        /// </summary>
        static Vehicle MakeVehicle(string name, Vector3 position, string zoneName, string zoneTag, string areaName, string areaTag,
            Transform[] waypoints, bool active = true)
        {
            var v = new Vehicle { Root = Obj(name, position, tag: "AICars") };
            GameObject car = v.Root;
            car.layer = LayerMask.NameToLayer("AIVehicle");
            car.AddComponent<Rigidbody>().mass = 1000;
            BoxCollider body = car.AddComponent<BoxCollider>();
            body.size = new Vector3(2, 1.5f, 4);
            body.center = new Vector3(0, 0.75f, 0);
            car.AddComponent<CarControllerV2>().enabled = false;
            if (waypoints != null)
            {
                SeekSteer steer = car.AddComponent<SeekSteer>();
                steer.waypoints = waypoints;
                steer.loop = true;
            }
            Obj("Wheels", Vector3.zero, car.transform).AddComponent<RotateWheels>();
            Obj("Engine", Vector3.zero, car.transform).AddComponent<AudioSource>().enabled = false;
            Obj("Body", Vector3.zero, car.transform).AddComponent<MeshRenderer>().material = new Material(name + " paint");
            // Each car's own camera is tagged "CarCamera", with its Camera and AudioListener
            // disabled until a script switches to it.
            v.Camera = Obj("Camera", new Vector3(0, 2, -4), car.transform, "CarCamera");
            v.Camera.AddComponent<Camera>().enabled = false;
            v.Camera.AddComponent<AudioListener>().enabled = false;
            Set(v.Camera.AddComponent<CarCamera>(), "playerCar", car.transform);
            // The explosion child starts inactive, to be shown when the car is blown up.
            v.Explosion = Obj("Explosion", Vector3.zero, car.transform, active: false);
            v.GetOut = Obj("GetOut", new Vector3(-3, 0, 0), car.transform);
            Trigger(zoneName, new Vector3(-2, 0, 0), car.transform, zoneTag);
            if (areaName != null) Trigger(areaName, Vector3.zero, car.transform, areaTag, size: 12);
            car.SetActive(active);
            return v;
        }

        /// <summary>
        /// Four world-space points trace a 10 by 30 rectangle that ends back at the start, which
        /// SeekSteer's loop flag repeats. Starting at (20, 0, 40), the points are (20, 0, 70), (30,
        /// 0, 70), (30, 0, 40) and (20, 0, 40).
        /// </summary>
        static Transform[] Waypoints(string name, Vector3 start)
        {
            var points = new List<Transform>();
            foreach (Vector3 offset in new[] { new Vector3(0, 0, 30), new Vector3(10, 0, 30), new Vector3(10, 0, 0), Vector3.zero })
                points.Add(Obj(name + " Waypoint", start + offset).transform);
            return points.ToArray();
        }

        static void BuildFreeRoam()
        {
            buttons = 0;
            // One material is shared by Bullet and CompleteMissions, so both give a blown car the
            // same look.
            var blown = new Material("Blown");

            // Prefabs: kept under an inactive root, so only their copies run.
            GameObject prefabs = Obj("Prefabs", Vector3.zero, active: false);
            Image mapIcon = Obj("MapIcon", Vector3.zero, prefabs.transform).AddComponent<Image>();
            GameObject explosion = Obj("MissileExplosion", Vector3.zero, prefabs.transform);
            // Both missiles share the same explosion prefab and map icon.
            GameObject MakeMissile(string name)
            {
                GameObject missile = Obj(name, Vector3.zero, prefabs.transform);
                Rigidbody body = missile.AddComponent<Rigidbody>();
                body.useGravity = false;
                missile.AddComponent<CapsuleCollider>();
                missile.AddComponent<MissileScript>().Explosion = explosion;
                missile.AddComponent<makeMapObject>().image = mapIcon;
                return missile;
            }
            GameObject missileR = MakeMissile("Missile R"), missileL = MakeMissile("Missile L");

            // The screen: texts, buttons and the panels that show them.
            Transform hud = Obj("HUD", Vector3.zero).transform;
            // Only CoinsText and AmmoText start enabled; the other labels stay hidden until a
            // script turns them on.
            Text coins = Label("CoinsText", hud, true), gameText = Label("GameText", hud), timeLeft = Label("TimeLeftText", hud);
            Text helicopterText = Label("HelicopterText", hud), garageText = Label("GarageText", hud), gunStoreText = Label("GunStoreText", hud);
            Text enterText = Label("EnterText", hud), coinPopup = Label("CoinText", hud), adsText = Label("UnityAdsText", hud);
            Text messageText = Label("MessageText", hud), priceText = Label("CarPriceText", hud), boughtText = Label("BoughtCarText", hud);
            Text ammoText = Label("AmmoText", hud, true);
            // SwitchVehicle and BlowBomb start disabled, so Host reports them as not on screen
            // until a script enables them.
            GUITexture switchVehicle = Button("SwitchVehicle", hud);
            switchVehicle.enabled = false;
            GUITexture blowBomb = Button("BlowBomb", hud);
            blowBomb.enabled = false;
            GameObject pauseObject = Obj("PauseGameObject", Vector3.zero, hud);
            // PauseMenu and HelicopterControls start inactive, so none of their buttons count as
            // on screen until they are shown.
            GameObject pauseMenu = Obj("PauseMenu", Vector3.zero, hud, active: false);
            GameObject graphics = Obj("Graphics", Vector3.zero, hud);
            GameObject controls = Obj("Controls", Vector3.zero, hud);
            GameObject playerControls = Obj("PlayerControls", Vector3.zero, hud);
            GameObject canvas = Obj("Canvas", Vector3.zero, hud);
            GameObject helicopterControls = Obj("HelicopterControls", Vector3.zero, hud, active: false);
            Transform minimap = Obj("MiniMap", Vector3.zero, hud).transform;

            // Made with new GameObject rather than Obj: it sits at the origin with no parent and
            // is active.
            var gui = new GameObject("GameManager").AddComponent<GUIControls>();
            // Each button's object name equals the GUIControls field it fills, and the order of
            // these loops fixes which rect each button gets.
            foreach (string b in new[] { "PauseButton", "ChangeCam" }) Set(gui, b, Button(b, pauseObject.transform));
            foreach (string b in new[] { "PauseResume", "PauseGraphics", "PauseControls", "PauseRestart", "PauseQuit" })
                Set(gui, b, Button(b, pauseMenu.transform));
            foreach (string b in new[] { "GraphicsLow", "GraphicsMedium", "GraphicsHigh", "GraphicsBack" }) Set(gui, b, Button(b, graphics.transform));
            foreach (string b in new[] { "OptionsWheel", "OptionsTouch", "OptionsTilt", "OptionsBack" }) Set(gui, b, Button(b, controls.transform));
            foreach (string b in new[] { "JumpButton", "GunButton", "WeaponBox", "PistolTexture", "AKTexture", "M4Texture", "AimTarget" })
                Set(gui, b, Button(b, playerControls.transform));
            // Of the weapon textures only the pistol is visible at the start, and the aim marker
            // is hidden.
            gui.AKTexture.enabled = gui.M4Texture.enabled = gui.AimTarget.enabled = false;
            gui.SwitchVehicle = switchVehicle;
            gui.PauseGameObject = pauseObject;
            gui.PauseMenuGameObject = pauseMenu;
            gui.Graphics = graphics;
            gui.Controls = controls;
            gui.PlayerControls = playerControls;
            gui.Canvas = canvas;
            gui.HelicopterControls = helicopterControls;
            gui.CoinsText = coins;

            // The player.
            GameObject player = Obj("Player", Vector3.zero, tag: "Player");
            player.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
            player.AddComponent<Rigidbody>().freezeRotation = true;
            GameObject playerArea = Trigger("PlayerArea", Vector3.zero, player.transform, "PlayerArea", size: 10);
            // The bomb held in the hand starts hidden.
            GameObject bombInHand = Obj("BombInHand", new Vector3(0, 1, 0.5f), player.transform, active: false);
            // Placed far above the player with no parent; this template is what GunScript and
            // GunFire both fire.
            GameObject realBullet = Obj("RealBullet", new Vector3(0, 500, 0));
            GunScript gun = player.AddComponent<GunScript>();
            gun.Player = player;
            // For each part, one held model fills Gun, AK or M4, and one "Real" model with its own
            // AudioSource fills RealGun, RealAK or RealM4.
            foreach (string part in new[] { "Gun", "AK", "M4" })
            {
                Set(gun, part, Obj(part, new Vector3(0.3f, 1, 0), player.transform));
                GameObject real = Obj("Real" + part, new Vector3(0.3f, 1.3f, 0.3f), player.transform);
                real.AddComponent<AudioSource>();
                Set(gun, part == "Gun" ? "RealGun" : "Real" + part, real);
            }
            gun.rightHandObj = Obj("RightHand", new Vector3(0.3f, 1.3f, 0.3f), player.transform).transform;
            gun.AimTarget = Obj("AimPoint", new Vector3(0, 1.5f, 20), player.transform).transform;
            gun.PistolBulletsLocation = Obj("PistolMuzzle", new Vector3(0.3f, 1.3f, 0.6f), player.transform).transform;
            gun.AKBulletsLocation = Obj("AKMuzzle", new Vector3(0.3f, 1.3f, 0.9f), player.transform).transform;
            gun.M4BulletsLocation = Obj("M4Muzzle", new Vector3(0.3f, 1.3f, 0.9f), player.transform).transform;
            gun.Bullet = realBullet;
            gun.AmmoText = ammoText;
            CarEnterExit carEnterExit = player.AddComponent<CarEnterExit>();
            carEnterExit.Player = player;
            carEnterExit.HelicopterText = helicopterText;
            SaveGameScript save = player.AddComponent<SaveGameScript>();
            // Both save fields point at the same player object.
            save.Player = save.PlayerG = player;
            player.AddComponent<ThirdPersonCharacter>();
            // The move target is a separate object with no parent, just ahead of the player's
            // start.
            player.AddComponent<CharacterMove>().Cube = Obj("MoveTarget", new Vector3(0, 0, 0.03f));
            GunFire gunFire = player.AddComponent<GunFire>();
            gunFire.Bullet = realBullet;
            // GunFire shoots from the pistol muzzle, not the AK or M4 muzzles.
            gunFire.BulletsLocation = gun.PistolBulletsLocation.gameObject;
            gui.Player = player;
            gui.PlayerArea = playerArea;

            // Cameras.
            GameObject playerCamera = Obj("PlayerCamera", new Vector3(0, 2, -5), tag: "MainCamera");
            // Pitched 10 degrees downward to look at the player from behind and above.
            playerCamera.transform.rotation = Quaternion.Euler(10, 0, 0);
            playerCamera.AddComponent<Camera>();
            playerCamera.AddComponent<AudioListener>();
            playerCamera.AddComponent<CameraOrbit>().Target = player.transform;
            gui.PlayerCamera = playerCamera.GetComponent<Camera>();

            // The bullet that holds the cars: its copies are the shots.
            Rigidbody bulletBody = realBullet.AddComponent<Rigidbody>();
            bulletBody.useGravity = false;
            realBullet.AddComponent<CapsuleCollider>().radius = 0.05f;
            realBullet.tag = "Bullet";
            realBullet.AddComponent<AudioSource>();
            Bullet bullet = realBullet.AddComponent<Bullet>();
            bullet.CarBlownMaterial = blown;
            bullet.BulletSound = new AudioClip();
            bullet.BulletInMetalSound = new AudioClip();

            // Vehicles.
            Vehicle truck = MakeVehicle("Truck", new Vector3(-20, 0, 10), "TruckEnter", "CarEnter", null, null, null);
            var cab = truck.Root;
            var carControls = cab.AddComponent<CarControls>();
            carControls.CenterOfMass = Obj("CenterOfMass", new Vector3(0, 0.3f, 0), cab.transform);
            foreach (string wheel in new[] { "FR", "FL", "RR", "RL" })
                Set(carControls, wheel, Obj(wheel, Vector3.zero, cab.transform).AddComponent<WheelCollider>());
            // MakeVehicle gives an AudioSource only to the Engine child, so that is the one the
            // engine audio finds.
            carControls.EngineAudio = cab.GetComponentInChildren<AudioSource>();
            gui.TruckCab = cab;
            gui.TruckTrailer = Obj("TruckTrailer", new Vector3(-20, 0, 2));
            gui.TruckCamera = truck.Camera.GetComponent<Camera>();
            gui.TruckGetOutPosition = truck.GetOut;
            // The buggy is placed far from the spawn, and its enter zone carries the tag
            // "BuggyEnter".
            Vehicle buggy = MakeVehicle("Buggy", new Vector3(-200, 0, 300), "BuggyEnter", "BuggyEnter", null, null, null);
            gui.Buggy = buggy.Root;
            gui.BuggyCamera = buggy.Camera.GetComponent<Camera>();
            gui.BuggyGetOutPosition = buggy.GetOut;
            carEnterExit.Truck = cab;
            carEnterExit.Buggy = buggy.Root;

            // Keyed by name so that Bullet's and the missions' numberings below reach the same
            // Vehicle instances.
            var vehicles = new Dictionary<string, Vehicle> { ["Truck"] = truck, ["Buggy"] = buggy };
            string[] newAreas = { "SportscarNewArea", "PickupNewArea", "SedanNewArea", "SaloonNewArea", "CopCarNewArea", "Sedan2NewArea", "Saloon2NewArea" };
            // Cars 1–14 are traffic with waypoints and are known to CarEnterExit. Cars 1–7 get a
            // tagged zone and a tagged "Car{i}Area". Cars 8–14 get an untagged zone and an
            // untagged area from newAreas. Cars 15–17 get neither area, tag nor route. For i = 9:
            // "PickupNew", zone "EnterCar9", area newAreas[1] = "PickupNewArea", route from (180,
            // 0, 40).
            for (int i = 1; i <= 17; i++)
            {
                string name = CarNames[i - 1];
                // Cars stand in a row 20 units apart along x at z = 40.
                var at = new Vector3(20 * i, 0, 40);
                bool traffic = i <= 14;
                Vehicle car = MakeVehicle(name, at, "EnterCar" + i, i <= 7 ? "EnterCar" + i : null,
                    i <= 7 ? "Car" + i + "Area" : i <= 14 ? newAreas[i - 8] : null, i <= 7 ? "Car" + i + "Area" : null,
                    traffic ? Waypoints(name, at) : null);
                vehicles[name] = car;
                Set(gui, "Car" + i, car.Root);
                Set(gui, "AICamera" + i, car.Camera.GetComponent<Camera>());
                Set(gui, "Car" + i + "GetOutPosition", car.GetOut);
                if (traffic) Set(carEnterExit, "Car" + i, car.Root);
            }
            for (int i = 1; i <= 19; i++)
            {
                // Bullet counts 19 vehicles, adding Truck and Buggy, so its Car1 is "Saloon",
                // which is GUIControls' Car4. A name missing from the dictionary would throw
                // KeyNotFoundException.
                Set(bullet, "Car" + i, vehicles[BulletNames[i - 1]].Root);
                Set(bullet, "Car" + i + "Explosion", vehicles[BulletNames[i - 1]].Explosion);
            }
            // CarNames[14..16] are Challenger, Porsche and California, the three cars that are
            // never traffic.
            for (int i = 1; i <= 3; i++) Set(save, "Car" + i, vehicles[CarNames[13 + i]].Root);

            // The helicopter.
            GameObject helicopter = Obj("Helicopter", new Vector3(0, 0, 120));
            helicopter.layer = LayerMask.NameToLayer("Helicopter");
            helicopter.AddComponent<Rigidbody>().mass = 1000;
            helicopter.AddComponent<BoxCollider>().size = new Vector3(3, 3, 8);
            helicopter.AddComponent<AudioSource>();
            HelicopterControls flight = helicopter.AddComponent<HelicopterControls>();
            flight.main_Rotor_GameObject = Obj("MainRotor", new Vector3(0, 3, 0), helicopter.transform);
            flight.tail_Rotor_GameObject = Obj("TailRotor", new Vector3(0, 2, -6), helicopter.transform);
            flight.MissileR = missileR;
            flight.MissileL = missileL;
            flight.HelicopterAimTarget = Obj("HelicopterAimTarget", new Vector3(0, -5, 60), helicopter.transform).transform;
            flight.MissileRLocation = Obj("MissileRLocation", new Vector3(1.5f, 0, 2), helicopter.transform).transform;
            flight.MissileLLocation = Obj("MissileLLocation", new Vector3(-1.5f, 0, 2), helicopter.transform).transform;
            flight.CrashSound = new AudioClip();
            flight.LandingSound = new AudioClip();
            Obj("Cube", new Vector3(0, 1, 0), helicopter.transform).AddComponent<BoxCollider>();
            Obj("LandingCollider", Vector3.zero, helicopter.transform).AddComponent<BoxCollider>();
            Trigger("HelicopterArea", new Vector3(-4, 0, 0), helicopter.transform);
            // The buttons are named with short words, so Host taps them as "tap Up" or "tap Fire",
            // while the helicopter's fields keep the long names.
            foreach (var (field, name) in new[] { ("HelicopterUpGUI", "Up"), ("HelicopterDownGUI", "Down"), ("HelicopterTurnLeft", "Left"),
                         ("HelicopterTurnRight", "Right"), ("HelicopterLeanFront", "Front"), ("HelicopterLeanBack", "Back"), ("HelicopterFireMissile", "Fire") })
                Set(flight, field, Button(name, helicopterControls.transform));
            GameObject helicopterCamera = Obj("HelicopterCamera", new Vector3(0, 5, 110));
            helicopterCamera.AddComponent<Camera>().enabled = false;
            helicopterCamera.AddComponent<AudioListener>().enabled = false;
            helicopterCamera.AddComponent<HelicopterCameraNew>().Helicopter = helicopter.transform;
            // A 300-wide trigger centred 150 units up, so it spans the height from 0 to 300 above
            // the helicopter's spot.
            Trigger("HelicopterMax", new Vector3(0, 150, 120), size: 300);
            gui.Helicopter = helicopter;
            gui.HelicopterCamera = helicopterCamera.GetComponent<Camera>();
            // The get-out point is a world-space object with no parent, beside the helicopter's
            // start.
            gui.HelicoptergetOutPosition = Obj("HelicopterGetOut", new Vector3(-6, 0, 120));
            carEnterExit.Helicopter = helicopter;
            GameObject chaseCamera = Obj("HelicopterChaseCamera", new Vector3(0, 10, 100));
            chaseCamera.AddComponent<Camera>().enabled = false;
            chaseCamera.AddComponent<HelicopterCamera>().playerCar = helicopter.transform;

            // Houses, garage, gun store.
            var houses = new GameObject[6];
            for (int i = 1; i <= 5; i++)
            {
                var at = new Vector3(-60 * i, 0, -40);
                houses[i] = Trigger("House " + i, at);
                houses[i].AddComponent<makeMapObject>().image = mapIcon;
                // Each house's start point is 8 units in front of it, along −z.
                Set(save, "House" + i + "StartPosition", Obj("House" + i + "Start", at + new Vector3(0, 0, -8)));
            }
            GameObject garageCars = Obj("GarageCars", new Vector3(100, 0, -100));
            var carStands = new GameObject[4];
            for (int i = 1; i <= 3; i++)
            {
                carStands[i] = Trigger("BuyCar" + i, new Vector3(10 * i, 0, 0), garageCars.transform);
                // Each garage stand has a red marker above it that starts hidden.
                Set(save, "BuyCar" + i + "Pointred", Obj("BuyCar" + i + "Pointred", new Vector3(10 * i, 3, 0), garageCars.transform, active: false));
            }
            GameObject garageExit = Trigger("GarageExit", new Vector3(-10, 0, 0), garageCars.transform);
            GameObject garageEnter = Trigger("GarageEnter", new Vector3(100, 0, -60));
            GarageScript garage = garageEnter.AddComponent<GarageScript>();
            garage.Player = player;
            garage.GarageCars = garageCars;
            garage.GarageEnterPoint = Obj("GarageEnterPoint", new Vector3(100, 0, -105)).transform;
            garage.GarageText = garageText;
            save.GarageExitPosition = Obj("GarageExitPosition", new Vector3(100, 0, -50));

            GameObject gunObjects = Obj("GunObjects", new Vector3(-100, 0, -100));
            var gunStands = new GameObject[4];
            for (int i = 1; i <= 3; i++) gunStands[i] = Trigger("BuyGun" + i, new Vector3(10 * i, 0, 0), gunObjects.transform);
            Trigger("GunStoreExit", new Vector3(0, 0, -10), gunObjects.transform);
            GameObject gunStoreEnter = Trigger("WeaponShopEnter", new Vector3(-100, 0, -60));
            GunStoreScript gunStore = gunStoreEnter.AddComponent<GunStoreScript>();
            gunStore.Player = player;
            gunStore.GunObjects = gunObjects;
            gunStore.GunStoreEnterPoint = Obj("GunStoreEnterPoint", new Vector3(-100, 0, -105)).transform;
            gunStore.GunStoreText = gunStoreText;
            save.GunStoreExitPosition = Obj("GunStoreExitPosition", new Vector3(-100, 0, -50));

            // Six yes/no dialogs, each an inactive HUD panel with two buttons. The panel, yes and
            // no names are also the SaveGameScript field names they fill.
            foreach (var (panel, yes, no) in new[] { ("BuyBuilding", "BuyBuildingYes", "BuyBuildingNo"), ("SaveGame", "SaveGameYes", "SaveGameNo"),
                         ("WatchVideo", "WatchVideoYes", "WatchVideoNo"), ("WatchAmmoVideo", "WatchAmmoVideoYes", "WatchAmmoVideoNo"),
                         ("BuyCar", "BuyCarYes", "BuyCarNo"), ("BuyGun", "BuyGunYes", "BuyGunNo") })
            {
                GameObject p = Obj(panel, Vector3.zero, hud, active: false);
                Set(save, panel, p);
                Set(save, yes, Button(yes, p.transform));
                Set(save, no, Button(no, p.transform));
            }
            save.MessageText = messageText;
            save.CarPriceText = priceText;
            save.BoughtCarText = boughtText;

            // Missions: the marker runs before the coin popup, so that it sees the stunt-coin flags.
            GameObject marker = Obj("MissionPoint", new Vector3(10, 0, 10));
            marker.AddComponent<MeshRenderer>();
            marker.AddComponent<CapsuleCollider>().isTrigger = true;
            marker.AddComponent<makeMapObject>().image = mapIcon;
            CompleteMissions missions = marker.AddComponent<CompleteMissions>();
            missions.GameText = gameText;
            missions.TimeLeftText = timeLeft;
            missions.Arrow = Obj("Arrow", Vector3.zero);
            missions.PlayerCamera = playerCamera.transform;
            missions.TruckCamera = truck.Camera.transform;
            missions.BuggyCamera = buggy.Camera.transform;
            // Every numbered car camera goes to the matching AICamera field, in CarNames order.
            for (int i = 1; i <= 17; i++) Set(missions, "AICamera" + i, vehicles[CarNames[i - 1]].Camera.transform);
            missions.HelicopterCamera = helicopterCamera.transform;
            missions.MissionPoint = marker.transform;

            // Three inactive triggers share the name "FinishPoint". Host's Find returns the first
            // active one, so which one a command reaches depends on which one a mission has shown.
            GameObject finish = Trigger("FinishPoint", new Vector3(30, 0, -30), active: false);
            GameObject gta = Trigger("MissionGTA", new Vector3(40, 0, 0), active: false);
            GameObject person = Obj("Person", new Vector3(0, 0, 300), active: false);
            GameObject personPickup = Trigger("Mission3PickUpPoint", new Vector3(0, 0, 300), active: false);
            GameObject mountains = Trigger("FinishPoint", new Vector3(-150, 0, 400), active: false);
            GameObject buggyFinish = Trigger("FinishPoint", new Vector3(-50, 0, 50), active: false);
            GameObject satchel = Obj("Satchel", new Vector3(60, 0, -120), active: false);
            // The bomb itself starts visible, while the satchel and the bomb's pick-up trigger
            // start hidden.
            GameObject bomb = Obj("Bomb", new Vector3(60, 0, -120));
            GameObject bombPickup = Trigger("Mission5PickUpPoint", new Vector3(60, 0, -120), active: false);
            GameObject bombCar = Obj("BombCar", new Vector3(150, 0, -150), active: false);
            Obj("Body", Vector3.zero, bombCar.transform).AddComponent<MeshRenderer>();
            // Both zones share a centre with the bomb car: a wide 40-unit danger zone around a
            // small 8-unit bomb zone.
            Trigger("DangerZone", new Vector3(150, 0, -150), size: 40);
            Trigger("BombZone", new Vector3(150, 0, -150), size: 8);
            GameObject mission10 = Obj("Mission10", Vector3.zero);
            var boxes = new GameObject[3];
            var pickups = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                // The three pick-up points and the three boxes share positions, at x = −100, 0 and
                // 100, height 40, z = 200.
                pickups[i] = Trigger("PickUpPoint" + (i + 1), new Vector3(100 * i - 100, 40, 200), mission10.transform);
                boxes[i] = Obj("Mission8Box" + (i + 1), new Vector3(100 * i - 100, 40, 200), mission10.transform);
            }
            GameObject mission10Finish = Trigger("Mission10FinishPoint", new Vector3(0, 0, 140), mission10.transform);
            // Ten points each get their own ObjectPickup, and all of them are wired to the same
            // set of mission objects.
            foreach (GameObject point in new[] { finish, gta, personPickup, mountains, buggyFinish, bombPickup, pickups[0], pickups[1], pickups[2], mission10Finish })
            {
                ObjectPickup pickup = point.AddComponent<ObjectPickup>();
                pickup.MissionGTA = gta;
                pickup.FinishPoint = finish;
                pickup.Mission3PickUpPoint = personPickup;
                pickup.Mission3Person = person;
                pickup.Mission4Buggy = buggy.Root;
                pickup.Mission5Bomb = bomb;
                pickup.Mission5PickUpPoint = bombPickup;
                pickup.Mission5BombInHand = bombInHand;
                pickup.Mission8Box1 = boxes[0];
                pickup.Mission8Box2 = boxes[1];
                pickup.Mission8Box3 = boxes[2];
            }
            missions.Mission1 = gta;
            missions.Mission1Box = gta.transform;
            missions.Mission1PointRed = Obj("Mission1PointRed", new Vector3(40, 3, 0), active: false).transform;
            missions.FinishPoint = finish.transform;
            missions.PoliceCar = vehicles["CopCar"].Root.transform;
            missions.Person = person.transform;
            missions.Mission3FinishPoint = mountains.transform;
            missions.Mission3PickUpPoint = personPickup;
            missions.Buggy = buggy.Root.transform;
            missions.Mission4FinishPoint = buggyFinish.transform;
            missions.StartBuggy = buggy.Root;
            missions.Mission5Satchel = satchel.transform;
            missions.Mission5Car = bombCar.transform;
            missions.Mission5PickUpPoint = bombPickup;
            missions.Mission5BombInHand = bombInHand;
            missions.Mission5Bomb = bomb;
            missions.Mission5Fire = Obj("Fire", new Vector3(150, 0, -150), active: false);
            missions.BlowBomb = blowBomb;
            missions.CarBlownMaterial = blown;
            // Index 2 picks the house named "House 2".
            missions.House = houses[2].transform;
            missions.GarageEnter = garageEnter.transform;
            missions.GarageExit = garageExit.transform;
            missions.BuyCar1 = carStands[1].transform;
            missions.Mission7Car = vehicles["Challenger"].Root.transform;
            missions.Mission8Car = vehicles["Porsche"].Root;
            missions.WeaponShopEnter = gunStoreEnter.transform;
            // The third gun stand, "BuyGun3", is the one this field is given.
            missions.WeaponShopM4 = gunStands[3].transform;
            missions.Mission10 = mission10;
            missions.Helicopter = helicopter.transform;
            missions.Mission10PickupPoint1 = pickups[0];
            missions.Mission10PickUpPoint2 = pickups[1];
            missions.Mission10PickUpPoint3 = pickups[2];
            missions.Mission10FinishPoint = mission10Finish;

            // Stunts.
            GameObject gate = Obj("StuntEnter", new Vector3(200, 0, 0));
            gate.AddComponent<CapsuleCollider>().isTrigger = true;
            gate.AddComponent<MeshRenderer>();
            gate.AddComponent<StuntsEnter>().EnterText = enterText;
            missions.StuntEnter = gate.transform;
            GameObject pay = Trigger("Pay", new Vector3(210, 0, 0));
            pay.AddComponent<StuntsPay>().Pay = pay.GetComponent<Collider>();
            // Both StuntsPay instances point at the same "Pay" collider, the box that Trigger
            // added to the pay object.
            Trigger("Trigger", new Vector3(205, 0, 0)).AddComponent<StuntsPay>().Pay = pay.GetComponent<Collider>();
            // The three coin triggers stand at x = 230, 240 and 250, in the order 1500, 1000, 500.
            for (int i = 0; i < 3; i++) Trigger(new[] { "1500Coins", "1000Coins", "500Coins" }[i], new Vector3(230 + 10 * i, 0, 0)).AddComponent<StuntCoins>();
            missions.Mission8Stunt = Obj("Mission8Stunt", new Vector3(240, 0, 0)).transform;

            Obj("CoinPopup", Vector3.zero).AddComponent<CoinsText>().CoinText = coinPopup;
            Obj("Ads", Vector3.zero).AddComponent<UnityAds>().UnityAdsText = adsText;
            Obj("JumpControl", Vector3.zero).AddComponent<JumpScript>().JumpButton = gui.JumpButton;
            MiniMapController map = minimap.gameObject.AddComponent<MiniMapController>();
            map.Player = player.transform;

            // Pedestrians and the world they bump into.
            Obj("Road", new Vector3(0, -0.05f, 0)).AddComponent<BoxCollider>().size = new Vector3(1000, 0.1f, 1000);
            GameObject building = Obj("Building", new Vector3(-30, 0, 80));
            building.layer = LayerMask.NameToLayer("Building");
            building.AddComponent<BoxCollider>().size = new Vector3(10, 20, 10);
            // Two walkers named "Audience" at x = −40 and −30, z = 60, each given its own
            // Animation and a fixed moving force.
            for (int i = 0; i < 2; i++)
            {
                GameObject walker = Obj("Audience", new Vector3(-40 + 10 * i, 0, 60));
                walker.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
                Rigidbody body = walker.AddComponent<Rigidbody>();
                body.freezeRotation = true;
                body.mass = 70;
                walker.AddComponent<Animation>();
                CharacterWalkAnimation walk = walker.AddComponent<CharacterWalkAnimation>();
                walk.Character = walker;
                walk.CharacterMoveAnimation = walker.GetComponent<Animation>();
                walk.MovingForce = 1f;
            }
            // The turn triggers sit at z = 80, at the building's x and 10 units to its left.
            Trigger("TurnRight", new Vector3(-40, 0, 80));
            Trigger("TurnLeft", new Vector3(-30, 0, 80));

            // The other cameras and the ray sensor.
            GameObject mapCamera = Obj("MapCamera", new Vector3(0, 100, 0));
            mapCamera.AddComponent<Camera>().enabled = false;
            mapCamera.AddComponent<TouchCamera>();
            GameObject followCamera = Obj("FollowCamera", new Vector3(0, 7.5f, 0));
            followCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
            followCamera.AddComponent<Camera>().enabled = false;
            followCamera.AddComponent<FollowTarget>().target = player.transform;
            // The free-look camera is the one extra camera parented to the player, so it moves
            // with him.
            GameObject lookCamera = Obj("FreeLookCamera", new Vector3(0, 2, -3), player.transform);
            lookCamera.AddComponent<Camera>().enabled = false;
            lookCamera.AddComponent<MouseLook>();
            GameObject rotateCamera = Obj("RotateCamera", new Vector3(0, 3, -6));
            rotateCamera.AddComponent<Camera>().enabled = false;
            rotateCamera.AddComponent<CameraRotate>().target = player;
            GameObject orbitCamera = Obj("OrbitCamera", new Vector3(0, 3, -8));
            orbitCamera.AddComponent<Camera>().enabled = false;
            CameraScript orbit = orbitCamera.AddComponent<CameraScript>();
            orbit.Player = player;
            // The orbit script's MainCamera is its own object.
            orbit.MainCamera = orbitCamera;
            GameObject smoothCamera = Obj("SmoothCamera", new Vector3(0, 3, -3));
            smoothCamera.AddComponent<Camera>().enabled = false;
            smoothCamera.AddComponent<SmoothCamera>().target = player.transform;
            // The ray sensor stands beside the garage's car stands, 1 unit up.
            Obj("Sensor", new Vector3(100, 1, -120)).AddComponent<RaycastScript>();
        }
    }
}
