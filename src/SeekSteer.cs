/*
 * Drives a vehicle along a list of waypoint transforms and halts it when its trigger meets the
 * player, a player area or another AI car. FixedUpdate eases the heading toward the current
 * waypoint. Update moves the vehicle along that heading, by rigidbody velocity or by moving the
 * transform, and advances the waypoint index. The trigger callbacks disable and re-enable this
 * component, the child wheel rotator and rigidbody physics. Static flags shared by every instance
 * record which named car is blocked and whether a player area is occupied.
 */
using UnityEngine;
using TouchControlsKit;

public class SeekSteer : MonoBehaviour
{
	/// <summary>
	/// Path targets in visiting order; Start disables the component when this is empty.
	/// </summary>
	public Transform[] waypoints;
	public bool loop;
	/// <summary>
	/// Distance in world units at which a waypoint counts as reached and the index moves on.
	/// </summary>
	public float waypointRadius = 1.5f; 
	/// <summary>
	/// Per-second blend rate toward the target heading; multiplied by the frame time it gives the
	/// Lerp fraction, so 0.1 at a 0.02 s step moves the heading 0.2% of the way each physics step.
	/// </summary>
	public float damping = 0.1f; 
	public float speed = 2.0f; 
	public bool faceHeading = true; 
	
	/// <summary>
	/// Not normalised: it drifts toward the raw offset to the waypoint, so its length, and with it
	/// the travel speed, grows with the distance to the waypoint.
	/// </summary>
	private Vector3 currentHeading; 
	private Vector3 targetHeading; 
	/// <summary>
	/// Index into waypoints of the point being steered toward; wraps to 0 after the last.
	/// </summary>
	private int targetwaypoint;
	private Transform xform;
	private bool useRigidbody;
	private Rigidbody rigidmember;

    public GameObject Vehicle;
    public float VehicleSpeed;
    /// <summary>
    /// Static, so setting it slows every vehicle running this script, not just one.
    /// </summary>
    public static bool ChangeSpeed;
    public static bool InPlayerArea;

    /// <summary>
    /// One flag per named AI car, set while that car is stopped by an AI car's trigger; the
    /// name-to-flag mapping is in the trigger methods.
    /// </summary>
    public static bool InAI1Area;
    public static bool InAI2Area;
    public static bool InAI3Area;
    public static bool InAI4Area;
    public static bool InAI5Area;
    public static bool InAI6Area;
    public static bool InAI7Area;
    public static bool InAI8Area;
    public static bool InAI9Area;
    public static bool InAI10Area;
    public static bool InAI11Area;
    public static bool InAI12Area;
    public static bool InAI13Area;
    public static bool InAI14Area;

    public static bool PlayerAreaEntered = false;

	void Start() {
        Vehicle = this.gameObject;
        // Vehicle is this object, so this reads this component's own speed.
        VehicleSpeed = Vehicle.GetComponent<SeekSteer>().speed;

		xform = transform; 
		currentHeading = xform.forward;
		// Disabling here keeps FixedUpdate and Update from indexing an empty array; the rest of
		// Start still runs.
		if (waypoints.Length <= 0) { 
			Debug.Log("No waypoints on " + name);
			enabled = false;
		}
		targetwaypoint = 0;
		// With a rigidbody the heading is applied as velocity so physics moves the vehicle;
		// otherwise Update moves the transform.
		if (rigidbody != null) {
			useRigidbody = true;
			rigidmember = rigidbody;
		} else {
			useRigidbody = false;
		}
    }

	void FixedUpdate() {
		targetHeading = waypoints[targetwaypoint].position - xform.position;
		// Inside FixedUpdate Time.deltaTime returns the fixed step, so the easing rate does not
		// depend on frame rate.
		currentHeading = Vector3.Lerp(currentHeading,targetHeading,damping * Time.deltaTime);
	}

	void Update() {
        if(ChangeSpeed == true)
        {
            // Overrides the inspector speed every frame while the flag holds; nothing here
            // restores the old value, though VehicleSpeed keeps the value read at Start.
            Vehicle.GetComponent<SeekSteer>().speed = 0.05f;
        }

		if (useRigidbody) {
			// Velocity is already per second, so no frame time factor is needed here, unlike the
			// transform branch.
			rigidmember.velocity = currentHeading * speed;
		} else {
			xform.position += currentHeading * Time.deltaTime * speed;
		}
		if (faceHeading) { 
			// Looking at a point one heading ahead turns the vehicle to face its direction of
			// travel.
			xform.LookAt (xform.position + currentHeading); 
		}
		// Example: with three waypoints, reaching index 2 makes it 3, which wraps to 0; without
		// loop the component then disables itself and stops steering.
		if(Vector3.Distance(xform.position,waypoints[targetwaypoint].position) <= waypointRadius) { 
			targetwaypoint++;
			if (targetwaypoint >= waypoints.Length) { 
				targetwaypoint = 0;
				if (!loop) { enabled = false; } 
			} 
		}
	}

    void OnTriggerEnter(Collider PlayerCollider)
    {
        if(PlayerCollider.tag == "PlayerArea")
        {
            // Stopping means disabling steering and wheel spin and making the rigidbody kinematic
            // so physics no longer moves it.
            Vehicle.transform.gameObject.GetComponent<SeekSteer>().enabled = false;
            Vehicle.transform.gameObject.GetComponentInChildren<RotateWheels>().enabled = false;
            Vehicle.transform.gameObject.GetComponent<Rigidbody>().isKinematic = true;

            InPlayerArea = true;
        }

        // Player contact stops the car only when the player is not driving a vehicle.
        if(PlayerCollider.tag == "Player" && !GUIControls.VehicleControlling)
        {
            Vehicle.transform.gameObject.GetComponent<SeekSteer>().enabled = false;
            Vehicle.transform.gameObject.GetComponentInChildren<RotateWheels>().enabled = false;
            Vehicle.transform.gameObject.GetComponent<Rigidbody>().isKinematic = true;

            InPlayerArea = true;
        }

        if(PlayerCollider.tag == "AICars" && !GUIControls.VehicleControlling)
        {
            Vehicle.transform.gameObject.GetComponent<SeekSteer>().enabled = false;
            Vehicle.transform.gameObject.GetComponentInChildren<RotateWheels>().enabled = false;
            Vehicle.transform.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            // Each car name maps to its own static flag; a name not listed sets none.
            if(Vehicle.name == "Sedan 2")
            {
                InAI1Area = true;
            }
            if(Vehicle.name == "Saloon 2")
            {
                InAI2Area = true;
            }
            if(Vehicle.name == "CopCar")
            {
                InAI3Area = true;
            }
            if(Vehicle.name == "Saloon")
            {
                InAI4Area = true;
            }
            if(Vehicle.name == "Sportscar")
            {
                InAI5Area = true;
            }
            if(Vehicle.name == "Pickup")
            {
                InAI6Area = true;
            }
            if(Vehicle.name == "Sedan")
            {
                InAI7Area = true;
            }
            if(Vehicle.name == "SportscarNew")
            {
                InAI8Area = true;
            }
            if(Vehicle.name == "PickupNew")
            {
                InAI9Area = true;
            }
            if(Vehicle.name == "SedanNew")
            {
                InAI10Area = true;
            }
            if(Vehicle.name == "SaloonNew")
            {
                InAI11Area = true;
            }
            if(Vehicle.name == "CopCarNew")
            {
                InAI12Area = true;
            }
            if(Vehicle.name == "Sedan2New")
            {
                InAI13Area = true;
            }
            if(Vehicle.name == "Saloon2New")
            {
                InAI14Area = true;
            }
        }
    }

    void OnTriggerExit(Collider PlayerCollider)
    {
        if(PlayerCollider.tag == "PlayerArea")
        {
            // Steering resumes only if there are waypoints, matching the check in Start.
            Vehicle.transform.gameObject.GetComponent<SeekSteer>().enabled = waypoints.Length > 0;
            Vehicle.transform.gameObject.GetComponentInChildren<RotateWheels>().enabled = true;
            Vehicle.transform.gameObject.GetComponent<Rigidbody>().isKinematic = false;

            InPlayerArea = false;
        }

        // Leaving the player's collider clears the flag but does not restart the car here; a
        // player-area or AI-car exit is what restarts it.
        if(PlayerCollider.tag == "Player")
        {
            InPlayerArea = false;
        }

        // Skipped for an object tagged PlayerCar, so this branch never restarts a car with that
        // tag.
        if(PlayerCollider.tag == "AICars" && gameObject.tag != "PlayerCar")
        {
            Vehicle.transform.gameObject.GetComponent<SeekSteer>().enabled = waypoints.Length > 0;
            Vehicle.transform.gameObject.GetComponentInChildren<RotateWheels>().enabled = true;
            Vehicle.transform.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            if(Vehicle.name == "Sedan 2")
            {
                InAI1Area = false;
            }
            if(Vehicle.name == "Saloon 2")
            {
                InAI2Area = false;
            }
            if(Vehicle.name == "CopCar")
            {
                InAI3Area = false;
            }
            if(Vehicle.name == "Saloon")
            {
                InAI4Area = false;
            }
            if(Vehicle.name == "Sportscar")
            {
                InAI5Area = false;
            }
            if(Vehicle.name == "Pickup")
            {
                InAI6Area = false;
            }
            if(Vehicle.name == "Sedan")
            {
                InAI7Area = false;
            }
            if(Vehicle.name == "SportscarNew")
            {
                InAI8Area = false;
            }
            if(Vehicle.name == "PickupNew")
            {
                InAI9Area = false;
            }
            if(Vehicle.name == "SedanNew")
            {
                InAI10Area = false;
            }
            if(Vehicle.name == "SaloonNew")
            {
                InAI11Area = false;
            }
            if(Vehicle.name == "CopCarNew")
            {
                InAI12Area = false;
            }
            if(Vehicle.name == "Sedan2New")
            {
                InAI13Area = false;
            }
            if(Vehicle.name == "Saloon2New")
            {
                InAI14Area = false;
            }
        }
    }
}
