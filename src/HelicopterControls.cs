/*
 * Flies a rigidbody helicopter from either on-screen touch buttons or input axes, chosen by
 * MobileFlying, which Start sets to true. Update reads input into the static throttle
 * rotor_Velocity, clamps it to 0–1 and derives the tail share that balances main-rotor torque. It
 * also spins the rotor models and acts on flags left by callbacks: missile firing, crash sound and
 * landing sound. FixedUpdate turns that throttle into lift and torque on the rigidbody, and eases
 * the body level while it leans less than 80 degrees. Overlapping a trigger named HelicopterMax
 * holds lift at a fixed 0.3 throttle until it is left.
 */
using UnityEngine;

public class HelicopterControls : MonoBehaviour {

	/// <summary>
	/// Lift at throttle 1; both the lift and the torque vector are this value times a throttle
	/// between 0 and 1.
	/// </summary>
	public float max_Rotor_Force  = 22241.107f;
	/// <summary>
	/// Visual spin rate in degrees per second at full throttle, so 7200 is 20 turns a second.
	/// </summary>
	public float max_Rotor_Velocity  = 7200.0f;

	public float max_tail_Rotor_Force  = 15000.0f;
	/// <summary>
	/// The tail model's spin is scaled by the main throttle, not by tail_Rotor_Velocity.
	/// </summary>
	public float max_Tail_Rotor_Velocity  = 2200.0f;

	/// <summary>
	/// Scales pitch and roll input against the yaw term of 1, so full stick gives half the reaction
	/// torque on that axis.
	/// </summary>
	public float forward_Rotor_Torque_Multiplier  = 0.5f; 
	public float sideways_Rotor_Torque_Multiplier  = 0.5f;

	public GameObject main_Rotor_GameObject;
	public GameObject tail_Rotor_GameObject;
	
	/// <summary>
	/// Throttle between 0 and 1, held there by the clamp at the end of Update; because it is
	/// static, every instance of this script shares it.
	/// </summary>
	static float rotor_Velocity;
	float rotor_Rotation = 0.0f;
	float tail_Rotor_Velocity = 0.0f;
	float tail_Rotor_Rotation = 0.0f;

	bool SlowDownRotor;
	/// <summary>
	/// Throttle used for lift: rotor_Velocity normally, or 0.3 while inside a HelicopterMax
	/// trigger; torque still uses rotor_Velocity.
	/// </summary>
	float NewRotorVelocity;

	//Mobile Controls
	public bool MobileFlying;
public GUITexture HelicopterUpGUI; 
	public GUITexture HelicopterDownGUI; 
	public GUITexture HelicopterLeanFront; 
	public GUITexture HelicopterLeanBack; 
	public GUITexture HelicopterTurnRight; 
	public GUITexture HelicopterTurnLeft; 
	public GUITexture HelicopterFireMissile;
	public float HorizontalMobileInput;
	public float VerticalMobileInput;
	//End
	
	private GameObject CrashSoundGameObject;
	private GameObject LandingSoundGameObject;
	public AudioClip CrashSound;
	public AudioClip LandingSound;
	private bool PlayCrashSound;
	private bool PlayLandingSound;
	private Vector3 torqueValue;
	static bool main_Rotor_Active = true;
	static bool tail_Rotor_Active = true;

	//Missile and Explosion
	public GameObject MissileR;
	public GameObject MissileL;
	public Transform HelicopterAimTarget; 
	public Transform MissileRLocation; 
	public Transform MissileLLocation; 
	Vector3 MissileRLocationV3;
	Vector3 MissileLLocationV3;
	public static bool PlayMissleAudio;
	public static bool FiredMissles; 
	public float MissileSpeed = 10f;
	/// <summary>
	/// Seconds before firing is allowed again; it counts down only while StartMissileFireTimer is
	/// set.
	/// </summary>
	float MissileFireTimer = 0.3f;
	bool CanFireMissile;
	bool StartMissileFireTimer;
	//End

	void Start () {
		NewRotorVelocity = rotor_Velocity;
		MobileFlying = true;
		
		PlayCrashSound = false;
		PlayLandingSound = false;
		
		//Missile part
		CanFireMissile = true;
		FiredMissles = false;
		
		gameObject.GetComponent <HelicopterControls>().enabled = true;
		//End
		
	}

void Update() {
		// Spawn points are read every frame so that missiles leave from where the helicopter is
		// now.
		MissileRLocationV3 = MissileRLocation.position;
		MissileLLocationV3 = MissileLLocation.position;

		////Fire missiles
		if(StartMissileFireTimer){
			MissileFireTimer -= Time.deltaTime;
		}
		
		// Once the countdown reaches zero, firing is re-armed and the timer is reset to 0.3 s for
		// the next shot.
		if(MissileFireTimer <= 0f){
			CanFireMissile = true;
			MissileFireTimer = 0.3f;
			StartMissileFireTimer = false;
		}
		
		// FiredMissles is set by a fire touch later in this same Update, so the pair spawns on the
		// following frame. Each missile is aimed at HelicopterAimTarget and pushed forward with
		// MissileSpeed × 10, which is 100 by default. It is removed after 5 s unless its own
		// collision has already destroyed it.
		if(FiredMissles){
			GameObject TempMissileR;
			GameObject TempMissileL;
			TempMissileR = Instantiate(MissileR, MissileRLocationV3, new Quaternion(0f,0f,0f,0f)) as GameObject;
			TempMissileL = Instantiate(MissileL, MissileLLocationV3, new Quaternion(0f,0f,0f,0f)) as GameObject;

			TempMissileR.transform.LookAt(HelicopterAimTarget);
			TempMissileL.transform.LookAt(HelicopterAimTarget);
			TempMissileR.rigidbody.AddRelativeForce(Vector3.forward * MissileSpeed * 10);
			TempMissileL.rigidbody.AddRelativeForce(Vector3.forward * MissileSpeed * 10);
			Destroy(TempMissileR, 5f);
			Destroy(TempMissileL, 5f);
			PlayMissleAudio = true;
			CanFireMissile = false;
			StartMissileFireTimer = true;
			FiredMissles = false;
		}
		////End


		if(PlayCrashSound){
			// The sound plays on a throwaway object at the main rotor that has its own
			// AudioSource; destroying that object after 3 s ends playback there. Clearing the flag
			// makes one collision play the sound once.
			CrashSoundGameObject = new GameObject("Crash Sound");
			CrashSoundGameObject.AddComponent< AudioSource >();
			CrashSoundGameObject.transform.position = main_Rotor_GameObject.transform.position;
			CrashSoundGameObject.audio.minDistance = 10;
			CrashSoundGameObject.audio.volume = 1;
			CrashSoundGameObject.audio.clip = CrashSound;
			CrashSoundGameObject.audio.loop = false;
			CrashSoundGameObject.audio.Play();
			Destroy(CrashSoundGameObject, 3f);
			PlayCrashSound = false;
		}
		
		if(PlayLandingSound){
			LandingSoundGameObject = new GameObject("Landing Sound");
			LandingSoundGameObject.AddComponent< AudioSource >();
			LandingSoundGameObject.transform.position = main_Rotor_GameObject.transform.position;
			LandingSoundGameObject.audio.minDistance = 10;
			LandingSoundGameObject.audio.volume = 1;
			LandingSoundGameObject.audio.clip = LandingSound;
			LandingSoundGameObject.audio.loop = false;
			LandingSoundGameObject.audio.Play();
			Destroy(LandingSoundGameObject, 3f);
			PlayLandingSound = false;
		}
		
		// Both angles grow by rate × throttle × frame time; at throttle 0.5 and 0.02 s the main
		// rotor turns 7200 × 0.5 × 0.02 = 72 degrees that frame.
		rotor_Rotation += (max_Rotor_Velocity * rotor_Velocity) * Time.deltaTime;
		tail_Rotor_Rotation += (max_Tail_Rotor_Velocity * rotor_Velocity) * Time.deltaTime;
		
		//Mobile controls start

		float rotor_Velocity_When_On_Ground    = (rigidbody.mass * Mathf.Abs(Physics.gravity.y)) / (max_Rotor_Force);
		// The line above is the throttle whose lift equals weight. For example, mass 1000 with g
		// 9.81 gives 9810 / 22241.107 ≈ 0.44.
  
  for (int i = 0, c = Input.touchCount; i < c; ++i) {
			// Stationary matches only a finger held still, so a finger sliding on a button does
			// nothing. Up and Down add ±dt × 0.05 each frame, which is 0.001 at 0.02 s or 0.05 a
			// second. Lifting off either button pulls the throttle a dt × 10 share (0.2 at 0.02 s)
			// of the way back to the hover value.
			if(MobileFlying){
				if (Input.GetTouch(i).phase == TouchPhase.Stationary){
					if((HelicopterUpGUI.HitTest(Input.GetTouch(i).position) && GUIControls.FlyingHelicopter)){
						rotor_Velocity += Mathf.Lerp(0, 1, Time.deltaTime * 0.05f);
					}
				}
				
				if(Input.GetTouch(i).phase == TouchPhase.Ended){
					if((HelicopterUpGUI.HitTest(Input.GetTouch(i).position) && GUIControls.FlyingHelicopter)){
						rotor_Velocity = Mathf.Lerp(rotor_Velocity, rotor_Velocity_When_On_Ground, Time.deltaTime * 10);	
					}
				}
				
				if (Input.GetTouch(i).phase == TouchPhase.Stationary){
					if((HelicopterDownGUI.HitTest(Input.GetTouch(i).position)&& GUIControls.FlyingHelicopter)){
						rotor_Velocity += Mathf.Lerp(0, -1, Time.deltaTime * 0.05f);	
					}
				}
				
				if(Input.GetTouch(i).phase == TouchPhase.Ended){
					if((HelicopterDownGUI.HitTest(Input.GetTouch(i).position)&& GUIControls.FlyingHelicopter)){
						rotor_Velocity = Mathf.Lerp(rotor_Velocity, rotor_Velocity_When_On_Ground, Time.deltaTime * 10);		
					}
				}
				
				// The turn buttons set the yaw input to dt × 10 rather than to 1, for example 0.2
				// at 0.02 s; lifting off over the button sets it back to zero.
				if (Input.GetTouch(i).phase == TouchPhase.Stationary){
					if((HelicopterTurnRight.HitTest(Input.GetTouch(i).position)&& GUIControls.FlyingHelicopter)){
						HorizontalMobileInput = Mathf.Lerp(0, 1, Time.deltaTime * 10f);
					}
				}
				
				if(Input.GetTouch(i).phase == TouchPhase.Ended){
					if((HelicopterTurnRight.HitTest(Input.GetTouch(i).position)&& GUIControls.FlyingHelicopter)){
						HorizontalMobileInput = 0;
					}
				}
				
				if (Input.GetTouch(i).phase == TouchPhase.Stationary){
					if((HelicopterTurnLeft.HitTest(Input.GetTouch(i).position)&& GUIControls.FlyingHelicopter)){
						HorizontalMobileInput = Mathf.Lerp(0, -1, Time.deltaTime * 10f);
					}
				}
				
				if(Input.GetTouch(i).phase == TouchPhase.Ended){
					if((HelicopterTurnLeft.HitTest(Input.GetTouch(i).position)&& GUIControls.FlyingHelicopter)){
						HorizontalMobileInput = 0;
					}
				}
				
				
				
				
				// Lean uses dt × 50, which Lerp clamps to 1 once a frame takes 0.02 s or longer;
				// unlike the other buttons, lean does not check GUIControls.FlyingHelicopter.
				if (Input.GetTouch(i).phase == TouchPhase.Stationary){
					if((HelicopterLeanFront.HitTest(Input.GetTouch(i).position))){
						VerticalMobileInput = Mathf.Lerp(0, 1, Time.deltaTime * 50f);
					}
				}
				
				if(Input.GetTouch(i).phase == TouchPhase.Ended){
					if((HelicopterLeanFront.HitTest(Input.GetTouch(i).position))){
						VerticalMobileInput = 0;
					}
				}
				
				if (Input.GetTouch(i).phase == TouchPhase.Stationary){
					if((HelicopterLeanBack.HitTest(Input.GetTouch(i).position))){
						VerticalMobileInput = Mathf.Lerp(0, -1, Time.deltaTime * 50f);
					}
				}
				
				if(Input.GetTouch(i).phase == TouchPhase.Ended){
					if((HelicopterLeanBack.HitTest(Input.GetTouch(i).position))){
						VerticalMobileInput = 0;
					}
				}
				
				
				// Firing reacts only to a touch that starts over the button while firing is
				// re-armed, so holding the button does not repeat; the 0.3 s countdown starts
				// here.
				if (Input.GetTouch(i).phase == TouchPhase.Began){
					if((HelicopterFireMissile.HitTest(Input.GetTouch(i).position) && CanFireMissile)){
						FiredMissles = true;
						CanFireMissile = false;
						StartMissileFireTimer = true;
					}
				}
			}
		}
		//Mobile controls end

		// This line is the tail share that cancels main-rotor torque at the throttle the touch
		// input has left; at 0.44 it is 22241.107 × 0.44 / 15000 ≈ 0.65.
		float tail_Rotor_Velocity_While_Main_Rotor_Is_Still_Form_Wind_Force = (max_Rotor_Force * rotor_Velocity) / max_tail_Rotor_Force;	

		// Subtracting the turn input from the balancing share leaves a net yaw torque of about
		// max_tail_Rotor_Force × input, so an input of 0.2 gives 15000 × 0.2 = 3000.
		if(MobileFlying){
        tail_Rotor_Velocity = tail_Rotor_Velocity_While_Main_Rotor_Is_Still_Form_Wind_Force - HorizontalMobileInput;
        }
		
		audio.pitch = rotor_Velocity;

		if (SlowDownRotor){
			NewRotorVelocity = 0.3f;
		}
		
		if(!SlowDownRotor){
			NewRotorVelocity = rotor_Velocity;
		}
		
		// Each frame the rotor models take the body's rotation plus their accumulated spin, about
		// local Y for the main rotor and local Z for the tail.
		if(main_Rotor_Active == true){
		  main_Rotor_GameObject.transform.rotation = transform.rotation * Quaternion.Euler(0, rotor_Rotation, 0);
        } 
       
		if(tail_Rotor_Active == true){
		  tail_Rotor_GameObject.transform.rotation = transform.rotation * Quaternion.Euler(0, 0, tail_Rotor_Rotation);
		}
		
		// In axis flying, Vertical2 shifts the throttle by 0.001 per frame at full deflection.
		// With no input the throttle eases toward hover by a dt² × 5 share, which is 0.002 of the
		// gap at 0.02 s, so it drifts back slowly.
		if(!MobileFlying){
		if(Input.GetAxis("Vertical2") != 0.0f){
            rotor_Velocity += Input.GetAxis("Vertical2") * 0.001f;
        }
        else
            rotor_Velocity = Mathf.Lerp(rotor_Velocity, rotor_Velocity_When_On_Ground, Time.deltaTime * Time.deltaTime * 5);
        }
       
		if(!MobileFlying){
        tail_Rotor_Velocity = tail_Rotor_Velocity_While_Main_Rotor_Is_Still_Form_Wind_Force - Input.GetAxis("Horizontal");
        }
		
        // Clamping after every input path keeps the throttle between 0 and 1 for FixedUpdate, the
        // rotor spin and the audio pitch.
        if(rotor_Velocity > 1){
            rotor_Velocity = 1;
        }
        else if(rotor_Velocity < 0){
            rotor_Velocity = 0;
        }
    }
	
	void FixedUpdate () {

		// x is pitch, y is the main rotor's reaction yaw and z is roll, all scaled by max force
		// and throttle. At throttle 0.44 with full Vertical, x ≈ 0.5 × 22241 × 0.44 ≈ 4893 and y ≈
		// 9786.
		if(!MobileFlying){
        Vector3 helicopterControls = new Vector3(Input.GetAxis("Vertical") * forward_Rotor_Torque_Multiplier, 1, -Input.GetAxis("Horizontal2") * sideways_Rotor_Torque_Multiplier);

        if(main_Rotor_Active == true){
		  torqueValue = helicopterControls * max_Rotor_Force * rotor_Velocity;       
		
          rigidbody.AddRelativeForce(Vector3.up * max_Rotor_Force * NewRotorVelocity);
        }

        // Below 80 degrees of tilt the body slerps toward upright, keeping its heading, by a dt ×
        // throttle × 2 share per step; past 80 degrees there is no levelling.
        if(Vector3.Angle(Vector3.up, transform.up) < 80){
            transform.rotation = Quaternion.Slerp(transform.rotation,
                                                  Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0),
                                                  Time.deltaTime * rotor_Velocity * 2);
        }

        if(tail_Rotor_Active == true){
		  torqueValue -= Vector3.up * max_tail_Rotor_Force * tail_Rotor_Velocity;
        }

        // torqueValue is a field, so if the main rotor block is skipped, the previous step's
        // torque is applied again.
        rigidbody.AddRelativeTorque(torqueValue);
		}
		// Same steps as the axis branch; roll still reads the Horizontal2 axis, so the touch
		// controls give no roll.
		if(MobileFlying){
        // In the touch branch the lean buttons feed the pitch axis.
        Vector3 helicopterControls = new Vector3(VerticalMobileInput * forward_Rotor_Torque_Multiplier, 1, -Input.GetAxis("Horizontal2") * sideways_Rotor_Torque_Multiplier);

        if(main_Rotor_Active == true){
		  torqueValue = helicopterControls * max_Rotor_Force * rotor_Velocity;       
		
          rigidbody.AddRelativeForce(Vector3.up * max_Rotor_Force * NewRotorVelocity);
        }

        if(Vector3.Angle(Vector3.up, transform.up) < 80){
            transform.rotation = Quaternion.Slerp(transform.rotation,
                                                  Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0),
                                                  Time.deltaTime * rotor_Velocity * 2);
        }

        if(tail_Rotor_Active == true){
		  torqueValue -= Vector3.up * max_tail_Rotor_Force * tail_Rotor_Velocity;
        }

        rigidbody.AddRelativeTorque(torqueValue);
		}
    }
	
	//Add it for slowingdown of rotor 
	void OnTriggerEnter(Collider other){
		// Matches by object name, so any collider named HelicopterMax holds lift down while it is
		// overlapped.
		if(other.gameObject.name == "HelicopterMax"){
			SlowDownRotor = true;
		}
	}
	
	void OnTriggerExit(Collider other){
		if(other.gameObject.name == "HelicopterMax"){
			SlowDownRotor = false;
		}
	}
	
	void OnCollisionEnter(Collision collision) {	
		// Only the first contact is examined. A crash sound plays when this helicopter's collider
		// named Cube hits anything not named Cube, Road or Terrain, and any contact on
		// LandingCollider plays the landing sound. Both sounds play on the next Update.
		if (collision.contacts[0].thisCollider.name == "Cube") {
			if(collision.gameObject.name != "Cube" && collision.gameObject.name != "Road" && collision.gameObject.name != "Terrain"){
				PlayCrashSound = true;
			}
		}
		
		if(collision.contacts[0].thisCollider.name == "LandingCollider"){			
			PlayLandingSound = true;
		}
	}
}
