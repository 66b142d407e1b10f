/*
 * Drives the player's weapons each frame from static request flags. StartPistol, StartAK and
 * StartM4 equip a weapon, GUIControls.WithNoWeapon disarms, and GUIControls.IsAiming aims and
 * fires. Each weapon has a held model and a separate aimed "Real" model, and only one is shown at
 * a time while animator layer weights select the pose. Per-weapon fire-rate countdowns gate shots,
 * and an aim countdown puts the weapon back in its held pose when it runs out. Magazines refill
 * from spare clips, and the ammo text shows clips/rounds for the armed weapon.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity adds an Animator when this script is attached, so the GetComponent call in Start finds
/// one.
/// </summary>
[RequireComponent(typeof(Animator))] 

public class GunScript : MonoBehaviour {

	public GameObject Player;
	public GameObject RealGun;
	public GameObject Gun;
	public GameObject RealAK;
	public GameObject AK;
	public GameObject RealM4;
	public GameObject M4;
	protected Animator animator;

	public bool ikActive = false;
	public Transform rightHandObj = null;
	public Transform AimTarget;
	public static bool IsAiming;
	public static bool StartPistolIK;
	public static bool ResetPistolIK;
	public GameObject Bullet;
	private Vector3 BulletLocation;
	/// <summary>
	/// Counts down from 0.8 while StartAimTimer is set; reaching zero ends aiming.
	/// </summary>
	public float AimTimer = 0.8f;
	public static bool StartAimTimer;
	/// <summary>
	/// Holds both the fire period and the running countdown; it is reset to 0.3 each time it
	/// expires.
	/// </summary>
	public static float PistolFireRate = 0.3f;
	public static bool PistolStartFireRateTimer;
	public static bool PistolCanFireBullet;
	public static float RifleFireRate = 0.14f;
	public static bool RifleStartFireRateTimer;
	public static bool RifleCanFireBullet;
	public float AimDirection;
	public Transform PistolBulletsLocation;
	public Transform AKBulletsLocation;
	public Transform M4BulletsLocation;
	public Text AmmoText;
	/// <summary>
	/// Rounds left in the current pistol magazine; PistolClipCount is the number of spare
	/// magazines.
	/// </summary>
	public static int PistolAmmoCount = 10;
	public static int PistolClipCount=1;
	public static int PistolAmmoCountInt;
	public static int PistolClipCountInt;
	public static int M4AmmoCount = 30;
	public static int M4ClipCount = 1;
	public static int M4AmmoCountInt;
	public static int M4ClipCountInt;
	public static int AKAmmoCount = 30;
	public static int AKClipCount = 1;
	public static int AKAmmoCountInt;
	public static int AKClipCountInt;
	public static bool AmmoWatchVideo;
	public static bool PlayerArmed;
	public static bool PistolArmed;
	public static bool AKArmed;
	public static bool M4Armed;
	public static bool StartPistol;
	public static bool StartAK;
	public static bool StartM4;
	public float PistolBulletSpeed = 2000f;
	public float RifleBulletSpeed = 3000f;

	/// <summary>
	/// Only layer 0 gets weight and every weapon model is hidden, then StartPistol makes the first
	/// Update equip the pistol.
	/// </summary>
	void Start()  
	{
		animator = GetComponent<Animator> ();
		animator.SetLayerWeight (0, 1f);
		animator.SetLayerWeight (1, 0f);
		animator.SetLayerWeight (2, 0f);
		animator.SetLayerWeight (3, 0f);
		RealGun.SetActive (false);
		Gun.SetActive (false);
		RealAK.SetActive (false);
		AK.SetActive (false);
		RealM4.SetActive (false);
		M4.SetActive (false);
		StartPistolIK = false;
		ResetPistolIK = false;
		StartPistol = true;
	}

	void Update () {
		// This flag is not cleared here, so the player is disarmed every frame it stays set. An
		// equip request later in the same frame still wins for that frame.
		if (GUIControls.WithNoWeapon) {
			PlayerArmed = false;
			PistolArmed = false;
			M4Armed = false;
			AKArmed = false;
			Gun.SetActive (false);
			RealGun.SetActive (false);
			M4.SetActive (false);
			RealM4.SetActive (false);
			AK.SetActive (false);
			RealAK.SetActive (false);
			animator.SetLayerWeight (0, 1f);
			animator.SetLayerWeight (1, 0f);
			animator.SetLayerWeight (2, 0f);
			animator.SetLayerWeight (3, 0f);
		}

		// One-shot request, cleared once handled so the equip runs a single time.
		if (StartPistol) {
			PistolArmed=true;
			PlayerArmed=true;
			M4Armed=false;
			AKArmed=false;
			Gun.SetActive (true);
			RealGun.SetActive (false);
			AK.SetActive (false);
			RealAK.SetActive (false);
			M4.SetActive (false);
			RealM4.SetActive (false);
			animator.SetLayerWeight (2, 0f);
			animator.SetLayerWeight (1, 0f);
			animator.SetLayerWeight (0, 0f);
			StartPistol=false;		
		}
		
		if (StartAK) {
			AKArmed=true;
			M4Armed=false;
			PlayerArmed=true;
			PistolArmed=false;
			AK.SetActive (true);
			RealAK.SetActive (false);
			M4.SetActive (false);
			RealM4.SetActive (false);
			Gun.SetActive (false);
			RealGun.SetActive (false);
			animator.SetLayerWeight (2, 1f);
			animator.SetLayerWeight (1, 0f);
			animator.SetLayerWeight (0, 0f);
			animator.SetLayerWeight (3, 0f);
			StartAK=false;	
		}

		if (StartM4) {
			M4Armed=true;
			PlayerArmed=true;
			PistolArmed=false;
			AKArmed=false;
			M4.SetActive (true);
			RealM4.SetActive (false);
			AK.SetActive (false);
			RealAK.SetActive (false);
			Gun.SetActive (false);
			RealGun.SetActive (false);
			animator.SetLayerWeight (2, 1f);
			animator.SetLayerWeight (1, 0f);
			animator.SetLayerWeight (0, 0f);
			animator.SetLayerWeight (3, 0f);
			StartM4=false;	
		}

		//aiming ARs
		if (M4Armed || AKArmed) {
			// Maps the orbit camera's vertical angle to the "AimUp" parameter, e.g. CameraOrbit.y
			// = 35 gives -1 and -17.5 gives 0.5.
			AimDirection=(CameraOrbit.y/35f)*-1f;
			animator.SetFloat("AimUp", AimDirection);		
		}

		//Ammo counter
		if (PistolArmed) {
			// Shows spare clips, then rounds, e.g. 1 clip and 7 rounds reads "1/7"; when unarmed,
			// the last check overwrites it with "0/0".
			AmmoText.text=""+PistolClipCount+"/"+PistolAmmoCount;
		}
		if (AKArmed) {
			AmmoText.text=""+AKClipCount+"/"+AKAmmoCount;
		}
		if (M4Armed) {
			AmmoText.text=""+M4ClipCount+"/"+M4AmmoCount;		
		}
		if (!PlayerArmed) {
			AmmoText.text="0/0";		
		}
		
		//Pistol
		if (PistolAmmoCount <= 0 && PistolClipCount >= 1) {
			PistolAmmoCount = 10;
			PistolClipCount = PistolClipCount - 1;
		}
		if (PistolAmmoCount > 10) {
			PistolAmmoCount = PistolAmmoCount - 10;
			PistolClipCount=PistolClipCount+1;		
		}
		//AK
		if (AKAmmoCount <= 0 && AKClipCount >= 1) {
			AKAmmoCount = 30;
			AKClipCount = AKClipCount - 1;		
		}
		if (AKAmmoCount > 30) {
			AKAmmoCount = AKAmmoCount - 30;
			AKClipCount=AKClipCount+1;		
		}
		//M4
		if (M4AmmoCount <= 0 && M4ClipCount >= 1) {
			M4AmmoCount = 30;
			M4ClipCount = M4ClipCount - 1;		
		}
		if (M4AmmoCount > 30) {
			M4AmmoCount = M4AmmoCount - 30;
			M4ClipCount=M4ClipCount+1;		
		}


		if (StartAimTimer) {
			AimTimer -= Time.deltaTime;		
		}
		// On expiry, the armed weapon returns to its held model and pose. ResetPistolIK asks
		// OnAnimatorIK to release the right hand. Clearing GUIControls.StartAimTimer stops the
		// countdown from being restarted on the next frame.
		if (AimTimer <= 0) {
		
			StartAimTimer = false;
			AimTimer = 0.8f;
			IsAiming=false;
			if (PistolArmed) {
				animator.SetLayerWeight (0, 1f);
				animator.SetLayerWeight (1, 0f);
				animator.SetLayerWeight (2, 0f);
				animator.SetLayerWeight (3, 0f);
				Gun.SetActive (true);
				RealGun.SetActive (false);
				StartPistolIK=false;
				ResetPistolIK=true;
			}
			if (AKArmed) {
				animator.SetLayerWeight (2, 1f);
				animator.SetLayerWeight (0, 0f);
				animator.SetLayerWeight (1, 0f);
				animator.SetLayerWeight (3, 0f);
				AK.SetActive (true);
				RealAK.SetActive (false);		
			}
			if (M4Armed) {		
				animator.SetLayerWeight (2, 1f);
				animator.SetLayerWeight (0, 0f);
				animator.SetLayerWeight (1, 0f);
				animator.SetLayerWeight (3, 0f);
				M4.SetActive (true);
				RealM4.SetActive (false);
			}
			GUIControls.StartAimTimer=false;
		}
		// A consumed request that restarts the aim countdown from 0.8.
		if (GUIControls.ResetAimTimer) {
			AimTimer=0.8f;
			GUIControls.ResetAimTimer=false;		
		}

		//fire rates
		if (PistolStartFireRateTimer) {
			PistolFireRate -= Time.deltaTime;
		}
		if (PistolFireRate <= 0) {
			PistolStartFireRateTimer = false;
			PistolFireRate = 0.3f;
			PistolCanFireBullet=true;
		}

		// Rifle equivalent with a 0.14 s period.
		if (RifleStartFireRateTimer) {
			RifleFireRate -= Time.deltaTime;		
		}
		if (RifleFireRate <= 0) {
			RifleStartFireRateTimer = false;
			RifleFireRate = 0.14f;
			RifleCanFireBullet=true;		
		}

		// Muzzle position of the armed weapon; when none is armed, the previous value is kept.
		if (PistolArmed) {
			BulletLocation = PistolBulletsLocation.position;		
		}
		if (AKArmed) {
			BulletLocation = AKBulletsLocation.position;		
		}
		if (M4Armed) {
			BulletLocation = M4BulletsLocation.position;		
		}


		// Aiming is ignored while unarmed. Layer 3 is the pistol aim pose and layer 1 the rifle
		// aim pose.
		if (GUIControls.IsAiming) {
			if (PlayerArmed) {
				IsAiming=true;
				if (PistolArmed) {
					RealGun.SetActive (true);
					Gun.SetActive (false);
					animator.SetLayerWeight (3, 1f);
					animator.SetLayerWeight (0, 0f);
					animator.SetLayerWeight (1, 0f);
					animator.SetLayerWeight (2, 0f);
					StartPistolIK=true;
					PistolStartFireRateTimer=true;
					// Points the aimed pistol model at the target each frame it is aimed.
					RealGun.transform.LookAt (AimTarget);
				}			
				if (AKArmed) {
					RealAK.SetActive (true);
					AK.SetActive (false);
					RealM4.SetActive (false);
					M4.SetActive (false);
					animator.SetLayerWeight (1, 1f);
					animator.SetLayerWeight (0, 0f);
					animator.SetLayerWeight (2, 0f);
					animator.SetLayerWeight (3, 0f);
					RifleStartFireRateTimer=true;				
				}	
				if (M4Armed) {
					RealM4.SetActive (true);
					M4.SetActive (false);
					RealAK.SetActive (false);
					AK.SetActive (false);
					animator.SetLayerWeight (1, 1f);
					animator.SetLayerWeight (0, 0f);
					animator.SetLayerWeight (2, 0f);
					animator.SetLayerWeight (3, 0f);
					RifleStartFireRateTimer=true;				
				}
				// A pistol shot needs the fire-rate permit, the pistol armed and at least one
				// round. The bullet spawns at the muzzle, turns toward AimTarget, gets a forward
				// force of PistolBulletSpeed and is destroyed after 3 s.
				if (PistolCanFireBullet) {
					if (PistolArmed) {
						if (PistolAmmoCount >= 1) {
							var bullet = (GameObject)Instantiate (Bullet, BulletLocation, Quaternion.LookRotation (AimTarget.position));
							PistolStartFireRateTimer = true;
							bullet.transform.LookAt (AimTarget);
							bullet.rigidbody.AddRelativeForce (Vector3.forward * PistolBulletSpeed);
							Destroy (bullet, 3.0f);
							PistolCanFireBullet = false;
							if (PistolArmed == true) {
								PistolAmmoCount = PistolAmmoCount - 1;	
								RealGun.GetComponent<AudioSource>().Play();
							}
						}
			// With no rounds and no spare clips left, both flags that signal the ammo video prompt
			// are set.
			if (PistolClipCount <= 0 && PistolAmmoCount<=0) {
								SaveGameScript.ShowVideoAmmoGameObject=true;
								AmmoWatchVideo=true;
			}
					}
				}
				if (RifleCanFireBullet) {
				// && binds tighter than ||, so this reads as (M4 armed with ammo) or (AK armed
				// with ammo).
				if (M4AmmoCount >= 1 && M4Armed || AKAmmoCount >= 1 && AKArmed) {
							var bullet = (GameObject)Instantiate (Bullet, BulletLocation, Quaternion.LookRotation (AimTarget.position));
							PistolStartFireRateTimer = true;
							bullet.transform.LookAt (AimTarget);
							// Rifles use the larger RifleBulletSpeed force; the rest of the bullet
							// setup matches the pistol shot.
							bullet.rigidbody.AddRelativeForce (Vector3.forward * RifleBulletSpeed);
							Destroy (bullet, 3.0f);
							RifleCanFireBullet = false;
								if (AKArmed) {
									AKAmmoCount = AKAmmoCount - 1;	
									RealAK.GetComponent<AudioSource>().Play();
								}
								if (M4Armed) {
									M4AmmoCount = M4AmmoCount - 1;
									RealM4.GetComponent<AudioSource>().Play();
								}
						}
					// Only the armed rifle's stock is checked, so an empty AK doesn't trigger the
					// prompt while the M4 is armed.
					if ((M4Armed && M4ClipCount <= 0 && M4AmmoCount <= 0) || (AKArmed && AKClipCount <= 0 && AKAmmoCount <= 0)) {
								SaveGameScript.ShowVideoAmmoGameObject=true;
								AmmoWatchVideo=true;
						}
				}
			}
		}
		// Copied every frame while GUIControls keeps it set; the expiry block clears both flags.
		if (GUIControls.StartAimTimer) {
			StartAimTimer=true;
			}
		if (IsAiming) {
			// Turns the player only around the vertical axis toward the target; the player's own
			// height keeps the body upright.
			Player.transform.LookAt (new Vector3(AimTarget.transform.position.x,Player.transform.position.y,AimTarget.transform.position.z));	
		}						
	}

	/// <summary>
	/// Unity calls this during each IK pass. While the pistol is aimed with ammo, the right hand is
	/// pinned at full weight to rightHandObj. ResetPistolIK drops both weights to zero once and is
	/// then cleared.
	/// </summary>
	void OnAnimatorIK()
	{
		if(animator && PistolArmed && StartPistolIK && IsAiming && PistolAmmoCount>=1){
			animator.SetIKPositionWeight(AvatarIKGoal.RightHand,1);
			animator.SetIKRotationWeight(AvatarIKGoal.RightHand,1);				
			animator.SetIKPosition(AvatarIKGoal.RightHand,rightHandObj.position);
			animator.SetIKRotation(AvatarIKGoal.RightHand,rightHandObj.rotation);
		}
		
		if (ResetPistolIK) {
			animator.SetIKPositionWeight(AvatarIKGoal.RightHand,0);
			animator.SetIKRotationWeight(AvatarIKGoal.RightHand,0);
			ResetPistolIK=false;		
		}
	}
}
