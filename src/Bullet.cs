/*
 * Tracks damage for nineteen scene cars through static counters and flags, and turns a car into a
 * wreck once its counter reaches zero. OnCollisionEnter, on any Bullet instance, only records what
 * was hit: it sets a per-car flag, plus a metal-impact request with a position. Update then
 * consumes those flags by subtracting GunDamge from the matching total. It also plays the queued
 * metal sound and runs the wreck steps for every car whose total is at or below zero. The counters
 * and flags are static, so all Bullet instances share them. OnLevelWasLoaded restores them when
 * level 1 loads.
 */
using UnityEngine;


public class Bullet : MonoBehaviour {
	
	/// <summary>
	/// Scene cars in slot order; slot N pairs with CarNExplosion, CarNTotals, ShotCarN and
	/// CarNExploded. Update dereferences a slot once that shared total is at or below zero, so the
	/// slots must be assigned on every enabled Bullet instance, since each instance's Update reads
	/// the same totals.
	/// </summary>
	public GameObject Car1;
	public GameObject Car2;
	public GameObject Car3;
	public GameObject Car4;
	public GameObject Car5;
	public GameObject Car6;
	public GameObject Car7;
	public GameObject Car8;
	public GameObject Car9;
	public GameObject Car10;
	public GameObject Car11;
	public GameObject Car12;
	public GameObject Car13;
	public GameObject Car14;
	public GameObject Car15;
	public GameObject Car16;
	public GameObject Car17;
	public GameObject Car18;
	public GameObject Car19;

	/// <summary>
	/// Effect objects switched on with SetActive(true) when the matching car is wrecked; nothing
	/// here switches them off again.
	/// </summary>
	public GameObject Car1Explosion;
	public GameObject Car2Explosion;
	public GameObject Car3Explosion;
	public GameObject Car4Explosion;
	public GameObject Car5Explosion;
	public GameObject Car6Explosion;
	public GameObject Car7Explosion;
	public GameObject Car8Explosion;
	public GameObject Car9Explosion;
	public GameObject Car10Explosion;
	public GameObject Car11Explosion;
	public GameObject Car12Explosion;
	public GameObject Car13Explosion;
	public GameObject Car14Explosion;
	public GameObject Car15Explosion;
	public GameObject Car16Explosion;
	public GameObject Car17Explosion;
	public GameObject Car18Explosion;
	public GameObject Car19Explosion;

	/// <summary>
	/// Remaining health per car, shared by all instances. Starting at 100 with GunDamge at 10, a
	/// car takes ten recorded hits to reach 0 and be wrecked. Reset to 100 only when level 1 loads.
	/// </summary>
	public static int Car1Totals=100;
	public static int Car2Totals=100;
	public static int Car3Totals=100;
	public static int Car4Totals=100;
	public static int Car5Totals=100;
	public static int Car6Totals=100;
	public static int Car7Totals=100;
	public static int Car8Totals=100;
	public static int Car9Totals=100;
	public static int Car10Totals=100;
	public static int Car11Totals=100;
	public static int Car12Totals=100;
	public static int Car13Totals=100;
	public static int Car14Totals=100;
	public static int Car15Totals=100;
	public static int Car16Totals=100;
	public static int Car17Totals=100;
	public static int Car18Totals=100;
	public static int Car19Totals=100;
	/// <summary>
	/// Amount taken off a car's total for each Update in which its ShotCar flag was found set.
	/// </summary>
	public static int GunDamge = 10;

	/// <summary>
	/// Hit requests set by OnCollisionEnter and cleared by the first Update that sees them. Because
	/// they are bools, several hits on the same car before that Update count as a single deduction.
	/// </summary>
	public static bool ShotCar1;
	public static bool ShotCar2;
	public static bool ShotCar3;
	public static bool ShotCar4;
	public static bool ShotCar5;
	public static bool ShotCar6;
	public static bool ShotCar7;
	public static bool ShotCar8;
	public static bool ShotCar9;
	public static bool ShotCar10;
	public static bool ShotCar11;
	public static bool ShotCar12;
	public static bool ShotCar13;
	public static bool ShotCar14;
	public static bool ShotCar15;
	public static bool ShotCar16;
	public static bool ShotCar17;
	public static bool ShotCar18;
	public static bool ShotCar19;

	/// <summary>
	/// Set true once the car's total is at or below zero; cleared only when level 1 loads.
	/// </summary>
	public static bool Car1Exploded;
	public static bool Car2Exploded;
	public static bool Car3Exploded;
	public static bool Car4Exploded;
	public static bool Car5Exploded;
	public static bool Car6Exploded;
	public static bool Car7Exploded;
	public static bool Car8Exploded;
	public static bool Car9Exploded;
	public static bool Car10Exploded;
	public static bool Car11Exploded;
	public static bool Car12Exploded;
	public static bool Car13Exploded;
	public static bool Car14Exploded;
	public static bool Car15Exploded;
	public static bool Car16Exploded;
	public static bool Car17Exploded;
	public static bool Car18Exploded;
	public static bool Car19Exploded;

	/// <summary>
	/// Material assigned to the first MeshRenderer found on a wrecked car.
	/// </summary>
	public Material CarBlownMaterial;

	public AudioSource BulletAudio;
	public AudioClip BulletSound;
	/// <summary>
	/// Holder for the plain impact sound; each qualifying collision replaces it with a new object
	/// that is destroyed three seconds later.
	/// </summary>
	GameObject BulletSoundGameObject;
	public AudioClip BulletInMetalSound;
	GameObject BulletInMetalSoundGameObject;

	/// <summary>
	/// A queue holding at most one metal-impact sound. OnCollisionEnter sets the flag and the
	/// position, and Update plays the sound and clears the flag. A second hit before that Update
	/// overwrites the position, so only one sound plays for both hits.
	/// </summary>
	public static bool PlayBulletInMetalAudio;
	public static Vector3 BulletInMetalSoundPosition;

	void Start () 
	{
		// Replaces any inspector value with the AudioSource on this same object.
		BulletAudio = GetComponent<AudioSource>();
	}
	
	void Update () 
	{
		if (PlayBulletInMetalAudio)
		{
			// Builds a throwaway object at the stored hit point, so the sound comes from there
			// rather than from this bullet, which may already be destroyed. The delayed Destroy
			// removes the object after three seconds, whether or not the clip has finished.
			BulletInMetalSoundGameObject = new GameObject("BulletInMetalSound");
			BulletInMetalSoundGameObject.transform.position = BulletInMetalSoundPosition;
			BulletInMetalSoundGameObject.AddComponent<AudioSource>();
			BulletInMetalSoundGameObject.audio.minDistance = 10;
			BulletInMetalSoundGameObject.audio.volume = 1;
			BulletInMetalSoundGameObject.audio.clip = BulletInMetalSound;
			BulletInMetalSoundGameObject.audio.loop = false;
			BulletInMetalSoundGameObject.audio.Play ();
			Destroy (BulletInMetalSoundGameObject, 3);
			// Cleared after playing, so each request produces exactly one sound.
			PlayBulletInMetalAudio = false;
		}

		// Damage is applied before the wreck checks below, so a hit that takes a total to 0 wrecks
		// the car in the same frame. Example: Car1 at 10 takes a hit, drops to 0, and the Car1
		// wreck block runs this frame.
		if (ShotCar1)
		{
			Car1Totals = Car1Totals - GunDamge;
			ShotCar1 = false;			
		}

		if (ShotCar2)
		{
			Car2Totals = Car2Totals - GunDamge;
			ShotCar2 = false;			
		}

		if (ShotCar3)
		{
			Car3Totals = Car3Totals - GunDamge;
			ShotCar3 = false;			
		}

		if (ShotCar4)
		{
			Car4Totals = Car4Totals - GunDamge;
			ShotCar4 = false;			
		}

		if (ShotCar5)
		{
			Car5Totals = Car5Totals - GunDamge;
			ShotCar5 = false;			
		}

		if (ShotCar6)
		{
			Car6Totals = Car6Totals - GunDamge;
			ShotCar6 = false;			
		}

		if (ShotCar7)
		{
			Car7Totals = Car7Totals - GunDamge;
			ShotCar7 = false;			
		}

		if (ShotCar8)
		{
			Car8Totals = Car8Totals - GunDamge;
			ShotCar8 = false;			
		}

		if (ShotCar9)
		{
			Car9Totals = Car9Totals - GunDamge;
			ShotCar9 = false;			
		}

		if (ShotCar10)
		{
			Car10Totals = Car10Totals - GunDamge;
			ShotCar10 = false;			
		}

		if (ShotCar11)
		{
			Car11Totals = Car11Totals - GunDamge;
			ShotCar11 = false;			
		}

		if (ShotCar12)
		{
			Car12Totals = Car12Totals - GunDamge;
			ShotCar12 = false;			
		}

		if (ShotCar13)
		{
			Car13Totals = Car13Totals - GunDamge;
			ShotCar13 = false;			
		}

		if (ShotCar14)
		{
			Car14Totals = Car14Totals - GunDamge;
			ShotCar14 = false;			
		}

		if (ShotCar15)
		{
			Car15Totals = Car15Totals - GunDamge;
			ShotCar15 = false;			
		}

		if (ShotCar16)
		{
			Car16Totals = Car16Totals - GunDamge;
			ShotCar16 = false;			
		}

		if (ShotCar17)
		{
			Car17Totals = Car17Totals - GunDamge;
			ShotCar17 = false;			
		}

		if (ShotCar18)
		{
			Car18Totals = Car18Totals - GunDamge;
			ShotCar18 = false;			
		}

		// Last damage slot. Each slot is handled on its own, so their order does not matter.
		if (ShotCar19)
		{
			Car19Totals = Car19Totals - GunDamge;
			ShotCar19 = false;			
		}

		// A total at or below zero wrecks the car: the effect is shown, the wheels stop turning,
		// and the steering and controller components are removed. Totals only go down between
		// level-1 loads, so once this condition holds it holds on every later frame.
		if (Car1Totals <= 0)
		{
			Car1Exploded = true;
			// Turning off isKinematic hands the car to the physics engine, so gravity and
			// collisions move the wreck.
			Car1.GetComponent<Rigidbody>().isKinematic = false;
			Car1Explosion.SetActive (true);
			// GetComponentInChildren checks the car object itself and then its children, and takes
			// the first match; a car with several meshes gets the blown material on only one of
			// them.
			Car1.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car1.GetComponentInChildren<RotateWheels>().enabled = false;
			// These components are destroyed rather than disabled, so they stay gone until the
			// scene is loaded again.
			Destroy (Car1.GetComponent<SeekSteer>());
			Destroy (Car1.GetComponent<CarControllerV2>());
		}

		// Same wreck steps for Car2; every slot from here to Car19 repeats them with its own
		// fields.
		if (Car2Totals <= 0)
		{
			Car2Exploded = true;
			Car2.GetComponent<Rigidbody>().isKinematic = false;
			Car2Explosion.SetActive (true);
			Car2.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car2.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car2.GetComponent<SeekSteer>());
			Destroy (Car2.GetComponent<CarControllerV2>());
		}

		if (Car3Totals <= 0)
		{
			Car3Exploded = true;
			Car3.GetComponent<Rigidbody>().isKinematic = false;
			Car3Explosion.SetActive (true);
			Car3.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car3.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car3.GetComponent<SeekSteer>());
			Destroy (Car3.GetComponent<CarControllerV2>());
		}

		if (Car4Totals <= 0)
		{
			Car4Exploded = true;
			Car4.GetComponent<Rigidbody>().isKinematic = false;
			Car4Explosion.SetActive (true);
			Car4.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car4.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car4.GetComponent<SeekSteer>());
			Destroy (Car4.GetComponent<CarControllerV2>());
		}

		if (Car5Totals <= 0)
		{
			Car5Exploded = true;
			Car5.GetComponent<Rigidbody>().isKinematic = false;
			Car5Explosion.SetActive (true);
			Car5.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car5.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car5.GetComponent<SeekSteer>());
			Destroy (Car5.GetComponent<CarControllerV2>());
		}

		if (Car6Totals <= 0)
		{
			Car6Exploded = true;
			Car6.GetComponent<Rigidbody>().isKinematic = false;
			Car6Explosion.SetActive (true);
			Car6.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car6.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car6.GetComponent<SeekSteer>());
			Destroy (Car6.GetComponent<CarControllerV2>());
		}

		if (Car7Totals <= 0)
		{
			Car7Exploded = true;
			Car7.GetComponent<Rigidbody>().isKinematic = false;
			Car7Explosion.SetActive (true);
			Car7.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car7.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car7.GetComponent<SeekSteer>());
			Destroy (Car7.GetComponent<CarControllerV2>());
		}

		if (Car8Totals <= 0)
		{
			Car8Exploded = true;
			Car8.GetComponent<Rigidbody>().isKinematic = false;
			Car8Explosion.SetActive (true);
			Car8.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car8.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car8.GetComponent<SeekSteer>());
			Destroy (Car8.GetComponent<CarControllerV2>());
		}

		if (Car9Totals <= 0)
		{
			Car9Exploded = true;
			Car9.GetComponent<Rigidbody>().isKinematic = false;
			Car9Explosion.SetActive (true);
			Car9.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car9.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car9.GetComponent<SeekSteer>());
			Destroy (Car9.GetComponent<CarControllerV2>());
		}

		if (Car10Totals <= 0)
		{
			Car10Exploded = true;
			Car10.GetComponent<Rigidbody>().isKinematic = false;
			Car10Explosion.SetActive (true);
			Car10.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car10.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car10.GetComponent<SeekSteer>());
			Destroy (Car10.GetComponent<CarControllerV2>());
		}

		if (Car11Totals <= 0)
		{
			Car11Exploded = true;
			Car11.GetComponent<Rigidbody>().isKinematic = false;
			Car11Explosion.SetActive (true);
			Car11.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car11.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car11.GetComponent<SeekSteer>());
			Destroy (Car11.GetComponent<CarControllerV2>());
		}

		if (Car12Totals <= 0)
		{
			Car12Exploded = true;
			Car12.GetComponent<Rigidbody>().isKinematic = false;
			Car12Explosion.SetActive (true);
			Car12.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car12.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car12.GetComponent<SeekSteer>());
			Destroy (Car12.GetComponent<CarControllerV2>());
		}

		if (Car13Totals <= 0)
		{
			Car13Exploded = true;
			Car13.GetComponent<Rigidbody>().isKinematic = false;
			Car13Explosion.SetActive (true);
			Car13.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car13.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car13.GetComponent<SeekSteer>());
			Destroy (Car13.GetComponent<CarControllerV2>());
		}

		if (Car14Totals <= 0)
		{
			Car14Exploded = true;
			Car14.GetComponent<Rigidbody>().isKinematic = false;
			Car14Explosion.SetActive (true);
			Car14.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car14.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car14.GetComponent<SeekSteer>());
			Destroy (Car14.GetComponent<CarControllerV2>());
		}

		if (Car15Totals <= 0)
		{
			Car15Exploded = true;
			Car15.GetComponent<Rigidbody>().isKinematic = false;
			Car15Explosion.SetActive (true);
			Car15.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car15.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car15.GetComponent<SeekSteer>());
			Destroy (Car15.GetComponent<CarControllerV2>());
		}

		if (Car16Totals <= 0)
		{
			Car16Exploded = true;
			Car16.GetComponent<Rigidbody>().isKinematic = false;
			Car16Explosion.SetActive (true);
			Car16.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car16.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car16.GetComponent<SeekSteer>());
			Destroy (Car16.GetComponent<CarControllerV2>());
		}

		if (Car17Totals <= 0)
		{
			Car17Exploded = true;
			Car17.GetComponent<Rigidbody>().isKinematic = false;
			Car17Explosion.SetActive (true);
			Car17.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car17.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car17.GetComponent<SeekSteer>());
			Destroy (Car17.GetComponent<CarControllerV2>());
		}

		if (Car18Totals <= 0)
		{
			Car18Exploded = true;
			Car18.GetComponent<Rigidbody>().isKinematic = false;
			Car18Explosion.SetActive (true);
			Car18.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car18.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car18.GetComponent<SeekSteer>());
			Destroy (Car18.GetComponent<CarControllerV2>());
		}

		// Last slot. Adding a car means adding a field to each group above, a damage check, a
		// block like this, a name test in OnCollisionEnter and resets in OnLevelWasLoaded.
		if (Car19Totals <= 0)
		{
			Car19Exploded = true;
			Car19.GetComponent<Rigidbody>().isKinematic = false;
			Car19Explosion.SetActive (true);
			Car19.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
			Car19.GetComponentInChildren<RotateWheels>().enabled = false;
			Destroy (Car19.GetComponent<SeekSteer>());
			Destroy (Car19.GetComponent<CarControllerV2>());
		}
		
	}

	/// <summary>
	/// Records hits only; damage and the metal sound are deferred to Update through the static
	/// flags.
	/// </summary>
	void OnCollisionEnter (Collision other)
	{
		// Anything not on the AIVehicle layer gets the plain impact sound at the bullet's
		// position. NameToLayer returns -1 for an unknown layer name, and in that case every hit
		// passes this test.
		if (other.gameObject.layer != LayerMask.NameToLayer("AIVehicle"))
		{
			BulletSoundGameObject = new GameObject("BulletSound");
			BulletSoundGameObject.transform.position = transform.position;
			BulletSoundGameObject.AddComponent<AudioSource>();
			BulletSoundGameObject.audio.minDistance = 5;
			BulletSoundGameObject.audio.volume = 1;
			BulletSoundGameObject.audio.clip = BulletSound;
			BulletSoundGameObject.audio.loop = false;
			BulletSoundGameObject.audio.Play ();
			Destroy (BulletSoundGameObject, 3);
		}
		// Every bullet except one named exactly RealBullet removes itself on first contact.
		// Destroy takes effect at the end of the frame, so reading transform.position on the next
		// line still works.
		if (gameObject.name != "RealBullet") Destroy (gameObject);
		// Stored on every collision, including ones that request no metal sound; Update reads it
		// only when the flag is set.
		BulletInMetalSoundPosition = transform.position;

		// Cars are matched by the exact name of the object hit, including spaces and case, e.g.
		// "Saloon 2" versus "Sedan2New". An object hit under any other name deals no damage. The
		// tests are independent, but the names are distinct, so at most one of them matches.
		if (other.gameObject.name == "Saloon") 
		{
			Bullet.ShotCar1 = true;
			PlayBulletInMetalAudio = true;
		}

		if (other.gameObject.name == "Pickup") 
		{
			Bullet.ShotCar2 = true;
			PlayBulletInMetalAudio = true;
		}

		if (other.gameObject.name == "CopCar")
		{
			Bullet.ShotCar3 = true;
			PlayBulletInMetalAudio = true;
		}

		if (other.gameObject.name == "Sportscar") 
		{
			Bullet.ShotCar4 = true;
			PlayBulletInMetalAudio = true;
		}

		if (other.gameObject.name == "Saloon 2") 
		{
			Bullet.ShotCar5 = true;
			PlayBulletInMetalAudio = true;
		}

		if (other.gameObject.name == "Sedan 2") 
		{
			Bullet.ShotCar6 = true;
			PlayBulletInMetalAudio = true;
		}

		if (other.gameObject.name == "Sedan") 
		{
			Bullet.ShotCar7 = true;
			PlayBulletInMetalAudio = true;
		}

		if (other.gameObject.name == "SportscarNew") 
		{
			Bullet.ShotCar8 = true;
			PlayBulletInMetalAudio = true;
		}

		if (other.gameObject.name == "PickupNew") 
		{
			Bullet.ShotCar9 = true;
			PlayBulletInMetalAudio = true;
		}

		if (other.gameObject.name == "SedanNew")
		{
			Bullet.ShotCar10 = true;
			PlayBulletInMetalAudio = true;
		}

		if (other.gameObject.name == "SaloonNew")
		{
			Bullet.ShotCar11 = true;
			PlayBulletInMetalAudio = true;
		}

		if (other.gameObject.name == "CopCarNew")
		{
			Bullet.ShotCar12 = true;
			PlayBulletInMetalAudio = true;
		}

		if (other.gameObject.name == "Sedan2New")
		{
			Bullet.ShotCar13 = true;
			PlayBulletInMetalAudio = true;
		}

		if (other.gameObject.name == "Saloon2New")
		{
			Bullet.ShotCar14 = true;
			PlayBulletInMetalAudio = true;
		}

		if (other.gameObject.name == "Buggy") 
		{
			Bullet.ShotCar15 = true;
			PlayBulletInMetalAudio = true;
		}

		if (other.gameObject.name == "Truck") 
		{
			Bullet.ShotCar16 = true;
			PlayBulletInMetalAudio = true;
		}
		if (other.gameObject.name == "Challenger") 
		{
			Bullet.ShotCar17 = true;
			PlayBulletInMetalAudio = true;
		}

		if (other.gameObject.name == "Porsche") 
		{
			Bullet.ShotCar18 = true;
			PlayBulletInMetalAudio = true;
		}

		if (other.gameObject.name == "California") 
		{
			Bullet.ShotCar19 = true;
			PlayBulletInMetalAudio = true;
		}

		// Helicopter hits play the metal sound but change no total.
		if (other.gameObject.name == "Helicopter")
		{
			PlayBulletInMetalAudio = true;
		}

	}

	/// <summary>
	/// When build index 1 loads, this restores starting health and clears all hit and wreck flags;
	/// loading any other level keeps the previous values. PlayBulletInMetalAudio, its position and
	/// GunDamge are left unchanged.
	/// </summary>
	void OnLevelWasLoaded (int level)
	{
		if (level == 1)
		{
			Car1Totals = 100;
			Car2Totals = 100;
			Car3Totals = 100;
			Car4Totals = 100;
			Car5Totals = 100;
			Car6Totals = 100;
			Car7Totals = 100;
			Car8Totals = 100;
			Car9Totals = 100;
			Car10Totals = 100;
			Car11Totals = 100;
			Car12Totals = 100;
			Car13Totals = 100;
			Car14Totals = 100;
			Car15Totals = 100;
			Car16Totals = 100;
			Car17Totals = 100;
			Car18Totals = 100;
			Car19Totals = 100;

			Bullet.ShotCar1 = false;
			Bullet.ShotCar2 = false;
			Bullet.ShotCar3 = false;
			Bullet.ShotCar4 = false;
			Bullet.ShotCar5 = false;
			Bullet.ShotCar6 = false;
			Bullet.ShotCar7 = false;
			Bullet.ShotCar8 = false;
			Bullet.ShotCar9 = false;
			Bullet.ShotCar10 = false;
			Bullet.ShotCar11 = false;
			Bullet.ShotCar12 = false;
			Bullet.ShotCar13 = false;
			Bullet.ShotCar14 = false;
			Bullet.ShotCar15 = false;
			Bullet.ShotCar16 = false;
			Bullet.ShotCar17 = false;
			Bullet.ShotCar18 = false;
			Bullet.ShotCar19 = false;

			Bullet.Car1Exploded = false;
			Bullet.Car2Exploded = false;
			Bullet.Car3Exploded = false;
			Bullet.Car4Exploded = false;
			Bullet.Car5Exploded = false;
			Bullet.Car6Exploded = false;
			Bullet.Car7Exploded = false;
			Bullet.Car8Exploded = false;
			Bullet.Car9Exploded = false;
			Bullet.Car10Exploded = false;
			Bullet.Car11Exploded = false;
			Bullet.Car12Exploded = false;
			Bullet.Car13Exploded = false;
			Bullet.Car14Exploded = false;
			Bullet.Car15Exploded = false;
			Bullet.Car16Exploded = false;
			Bullet.Car17Exploded = false;
			Bullet.Car18Exploded = false;
			Bullet.Car19Exploded = false;
		}
		
	}
}
