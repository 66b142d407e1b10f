/*
 * Tracks which vehicles and zones this object's collider is overlapping, through Unity's trigger
 * callbacks, and publishes the result as static flags that other scripts can read without a
 * reference to this component. OnTriggerEnter raises zone flags and freezes nearby AI cars
 * (steering, wheel spin and physics). Only while GUIControls.PlayerOnly is true, it also raises
 * one MayEnter permission, ShowEnterExitButton and the danger-zone flags. OnTriggerStay keeps
 * re-asserting a single MayEnter permission among cars 1 to 17 on every physics step.
 * OnTriggerExit lowers the flags and may hand frozen cars back to their AI, while Update runs a
 * three-second helicopter notice and keeps at most one of cars 1 to 7 enterable.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Nothing here polls positions. Every flag change comes from Unity reporting overlaps between this
/// object's collider and trigger areas identified by tag or by GameObject name.
/// </summary>
public class CarEnterExit : MonoBehaviour {

public GameObject Player;
public GameObject Truck;
public GameObject Buggy;
/// <summary>
/// Scene references to the AI-driven cars. CarN pairs with the trigger area matched for index N:
/// tags Car1Area to Car7Area, and object names for 8 to 14. Each car needs a SeekSteer, a
/// RotateWheels on itself or a child, and a Rigidbody. Otherwise GetComponent returns null and the
/// freeze or release code throws.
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

public GameObject Helicopter;

	
	/// <summary>
	/// One flag shared by every vehicle. Any enter area sets it and leaving any enter area clears
	/// it. So if two enter areas overlap, leaving one hides the button while the other is still
	/// overlapped. It stays hidden until a later OnTriggerEnter raises it, because OnTriggerStay
	/// never sets it.
	/// </summary>
	public static bool ShowEnterExitButton;

	
	public static bool PlayerControlling;
	
	
	/// <summary>
	/// True while this object overlaps a vehicle's outer area. It is set in OnTriggerEnter
	/// regardless of GUIControls.PlayerOnly and cleared in OnTriggerExit.
	/// </summary>
	public static bool TruckZoneEntered;
	public static bool BuggyZoneEntered;
	public static bool Car1ZoneEntered;
	public static bool Car2ZoneEntered;
	public static bool Car3ZoneEntered;
	public static bool Car4ZoneEntered;
	public static bool Car5ZoneEntered;
	public static bool Car6ZoneEntered;
	public static bool Car7ZoneEntered;
	public static bool Car8ZoneEntered;
	public static bool Car9ZoneEntered;
	public static bool Car10ZoneEntered;
	public static bool Car11ZoneEntered;
	public static bool Car12ZoneEntered;
	public static bool Car13ZoneEntered;
	public static bool Car14ZoneEntered;
	public static bool Car15ZoneEntered;
	public static bool Car16ZoneEntered;
	public static bool Car17ZoneEntered;
	public static bool HelicopterZoneEntered;
	
	/// <summary>
	/// Per-vehicle permission to enter. It is raised on entering the matching enter trigger while
	/// GUIControls.PlayerOnly is true. OnTriggerStay and Update keep the car permissions exclusive,
	/// and OnTriggerExit lowers each one when its own trigger is left.
	/// </summary>
	public static bool MayEnterTruck;
	public static bool MayEnterBuggy;
	public static bool MayEnterCar1;
	public static bool MayEnterCar2;
	public static bool MayEnterCar3;
	public static bool MayEnterCar4;
	public static bool MayEnterCar5;
	public static bool MayEnterCar6;
	public static bool MayEnterCar7;
	public static bool MayEnterCar8;
	public static bool MayEnterCar9;
	public static bool MayEnterCar10;
	public static bool MayEnterCar11;
	public static bool MayEnterCar12;
	public static bool MayEnterCar13;
	public static bool MayEnterCar14;
	public static bool MayEnterCar15;
	public static bool MayEnterCar16;
	public static bool MayEnterCar17;
	public static bool MayEnterHelicopter;
	
	
	/// <summary>
	/// InDangerZone and InBombZone mirror overlap with objects named DangerZone and BombZone.
	/// Entering BombZone also sets InDangerZone, but only leaving DangerZone clears it. This class
	/// only ever assigns true to StartTextCountdown.
	/// </summary>
	public static bool InDangerZone;
	public static bool InBombZone;
	public static bool StartTextCountdown;
	
	/// <summary>
	/// Label for the helicopter notice. It must be assigned in the Inspector, because Update
	/// dereferences it on every frame the notice is active.
	/// </summary>
	public Text HelicopterText;
	public static bool StartHelicopterText;
	/// <summary>
	/// Seconds left on the helicopter notice. It counts down only while StartHelicopterText is true
	/// and goes back to 3 when it reaches zero. Start does not reset it, so a partly used value
	/// carries over between instances and scene loads.
	/// </summary>
	public static float HelicopterTextTimer = 3f;

	/// <summary>
	/// InDangerZone, InBombZone, StartTextCountdown, StartHelicopterText, PlayerControlling and the
	/// timer are not reset here, so they keep whatever value they held before this component
	/// started.
	/// </summary>
	void Start ()
	{
		// The zone flags are static and outlive a level reload, while the player always starts
		// on foot outside every zone.
		ShowEnterExitButton = false;
		TruckZoneEntered = false;
		BuggyZoneEntered = false;
		Car1ZoneEntered = false;
		Car2ZoneEntered = false;
		Car3ZoneEntered = false;
		Car4ZoneEntered = false;
		Car5ZoneEntered = false;
		Car6ZoneEntered = false;
		Car7ZoneEntered = false;
		Car8ZoneEntered = false;
		Car9ZoneEntered = false;
		Car10ZoneEntered = false;
		Car11ZoneEntered = false;
		Car12ZoneEntered = false;
		Car13ZoneEntered = false;
		Car14ZoneEntered = false;
		Car15ZoneEntered = false;
		Car16ZoneEntered = false;
		Car17ZoneEntered = false;
		HelicopterZoneEntered = false;
		MayEnterTruck = false;
		MayEnterBuggy = false;
		MayEnterCar1 = false;
		MayEnterCar2 = false;
		MayEnterCar3 = false;
		MayEnterCar4 = false;
		MayEnterCar5 = false;
		MayEnterCar6 = false;
		MayEnterCar7 = false;
		MayEnterCar8 = false;
		MayEnterCar9 = false;
		MayEnterCar10 = false;
		MayEnterCar11 = false;
		MayEnterCar12 = false;
		MayEnterCar13 = false;
		MayEnterCar14 = false;
		MayEnterCar15 = false;
		MayEnterCar16 = false;
		MayEnterCar17 = false;
		MayEnterHelicopter = false;
	}
	
	/// <summary>
	/// Each frame runs the helicopter notice timer first, then the exclusivity pass over the
	/// permissions for cars 1 to 7.
	/// </summary>
	void Update ()
	{
	
		// While the notice is active, the label is re-enabled and its text rewritten every frame,
		// and the frame time is subtracted. At 60 frames per second each frame removes about
		// 0.0167, so the 3 second budget lasts about 180 frames. Raising StartHelicopterText again
		// mid-notice does not restart the countdown.
		if (StartHelicopterText == true)
		{
			HelicopterTextTimer = HelicopterTextTimer - Time.deltaTime;
			HelicopterText.enabled = true;
			HelicopterText.text = "You can unlock this helicopter while completing mission 8.";
		}
	
		// This check runs after the subtraction in the same frame, so the label is hidden on the
		// very frame the timer crosses zero. The reset to 3 gives the next notice a full three
		// seconds.
		if (HelicopterTextTimer <= 0)
		{
			HelicopterText.enabled = false;
			StartHelicopterText = false;
			HelicopterTextTimer = 3f;
		}
	
		// The seven blocks run in order, and each clears the other six flags, so the
		// lowest-numbered raised flag wins. For example, if MayEnterCar3 and MayEnterCar5 are both
		// true, the Car3 block clears Car5 and the Car5 block is then skipped. Flags for cars 8 to
		// 17, the truck, the buggy and the helicopter are not touched here.
		if (MayEnterCar1 == true)
		{
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
		    MayEnterCar5 = false;
		    MayEnterCar6 = false;
		    MayEnterCar7 = false;
		}
		
		if (MayEnterCar2 == true)
		{
			MayEnterCar1 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
		    MayEnterCar5 = false;
		    MayEnterCar6 = false;
		    MayEnterCar7 = false;
		}
		
		if (MayEnterCar3 == true)
		{
			MayEnterCar2 = false;
			MayEnterCar1 = false;
			MayEnterCar4 = false;
		    MayEnterCar5 = false;
		    MayEnterCar6 = false;
		    MayEnterCar7 = false;
		}
		
		if (MayEnterCar4 == true)
		{
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar1 = false;
		    MayEnterCar5 = false;
		    MayEnterCar6 = false;
		    MayEnterCar7 = false;
		}
		
		if (MayEnterCar5 == true)
		{
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
			MayEnterCar1 = false;
		    MayEnterCar6 = false;
		    MayEnterCar7 = false;
		}
		
		if (MayEnterCar6 == true)
		{
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
		    MayEnterCar5 = false;
		    MayEnterCar1 = false;
		    MayEnterCar7 = false;
		}
		
		if (MayEnterCar7 == true)
		{
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
		    MayEnterCar5 = false;
		    MayEnterCar6 = false;
		    MayEnterCar1 = false;
		}
		
		
	}
	
	/// <summary>
	/// Fires once when an overlap with a trigger begins. The first group of checks runs for every
	/// contact. The enter permissions and the danger zones further down run only while
	/// GUIControls.PlayerOnly is true.
	/// </summary>
	void OnTriggerEnter (Collider EnterArea)
	{
	
		// The truck's outer area is matched by the tag CarEnter, while its enter permission
		// further down uses a different tag, EnterCar.
		if(EnterArea.tag == "CarEnter")
		{ 
			
			TruckZoneEntered = true;
			ShowEnterExitButton = true;
		}
		
		// BuggyEnter is matched twice: here for the zone flag, and again in the PlayerOnly chain
		// for MayEnterBuggy. So one collider sets both flags when the player is on foot.
		if(EnterArea.tag == "BuggyEnter")
		{ 
				
			BuggyZoneEntered = true;
			ShowEnterExitButton = true;
			
		}
		
		// Freezes the AI car while the player is beside it. Disabling SeekSteer and RotateWheels
		// halts its steering and wheel spin. The kinematic Rigidbody stops forces and collisions
		// from moving it. Cars 1 to 7 are found by tag.
		if(EnterArea.tag == "Car1Area")
		{
		    Car1ZoneEntered = true;

		    Car1.gameObject.GetComponent<SeekSteer>().enabled = false;
		    // GetComponentInChildren looks at the car itself first and then its children, and only
		    // the first RotateWheels it finds is paused.
		    Car1.gameObject.GetComponentInChildren<RotateWheels>().enabled = false;
		    // OnTriggerExit reverses all three of these changes when its release conditions hold.
		    Car1.GetComponent<Rigidbody>().isKinematic = true;

		}
		
		if(EnterArea.tag == "Car2Area")
		{
		    Car2ZoneEntered = true;

		    Car2.gameObject.GetComponent<SeekSteer>().enabled = false;
		    Car2.gameObject.GetComponentInChildren<RotateWheels>().enabled = false;
		    Car2.GetComponent<Rigidbody>().isKinematic = true;

		}
		
		if(EnterArea.tag == "Car3Area")
		{
		    Car3ZoneEntered = true;

		    Car3.gameObject.GetComponent<SeekSteer>().enabled = false;
		    Car3.gameObject.GetComponentInChildren<RotateWheels>().enabled = false;
		    Car3.GetComponent<Rigidbody>().isKinematic = true;

		}
		
		if(EnterArea.tag == "Car4Area")
		{
		    Car4ZoneEntered = true;

		    Car4.gameObject.GetComponent<SeekSteer>().enabled = false;
		    Car4.gameObject.GetComponentInChildren<RotateWheels>().enabled = false;
		    Car4.GetComponent<Rigidbody>().isKinematic = true;

		}
		
		if(EnterArea.tag == "Car5Area")
		{
		    Car5ZoneEntered = true;

		    Car5.gameObject.GetComponent<SeekSteer>().enabled = false;
		    Car5.gameObject.GetComponentInChildren<RotateWheels>().enabled = false;
		    Car5.GetComponent<Rigidbody>().isKinematic = true;

		}
		
		if(EnterArea.tag == "Car6Area")
		{
		    Car6ZoneEntered = true;

		    Car6.gameObject.GetComponent<SeekSteer>().enabled = false;
		    Car6.gameObject.GetComponentInChildren<RotateWheels>().enabled = false;
		    Car6.GetComponent<Rigidbody>().isKinematic = true;

		}
		
		if(EnterArea.tag == "Car7Area")
		{
		    Car7ZoneEntered = true;

		    Car7.gameObject.GetComponent<SeekSteer>().enabled = false;
		    Car7.gameObject.GetComponentInChildren<RotateWheels>().enabled = false;
		    Car7.GetComponent<Rigidbody>().isKinematic = true;

		}
		
		// From here the areas are matched by GameObject name rather than tag, so renaming these
		// trigger objects in the scene stops the match without any error.
		if(EnterArea.name == "SportscarNewArea")
		{
		    Car8ZoneEntered = true;

		    Car8.gameObject.GetComponent<SeekSteer>().enabled = false;
		    Car8.gameObject.GetComponentInChildren<RotateWheels>().enabled = false;
		    Car8.GetComponent<Rigidbody>().isKinematic = true;

		}
		
		if(EnterArea.name == "PickupNewArea")
		{
		    Car9ZoneEntered = true;

		    Car9.gameObject.GetComponent<SeekSteer>().enabled = false;
		    Car9.gameObject.GetComponentInChildren<RotateWheels>().enabled = false;
		    Car9.GetComponent<Rigidbody>().isKinematic = true;

		}
		
		if(EnterArea.name == "SedanNewArea")
		{
		    Car10ZoneEntered = true;

		    Car10.gameObject.GetComponent<SeekSteer>().enabled = false;
		    Car10.gameObject.GetComponentInChildren<RotateWheels>().enabled = false;
		    Car10.GetComponent<Rigidbody>().isKinematic = true;

		}
		
		if(EnterArea.name == "SaloonNewArea")
		{
		    Car11ZoneEntered = true;

		    Car11.gameObject.GetComponent<SeekSteer>().enabled = false;
		    Car11.gameObject.GetComponentInChildren<RotateWheels>().enabled = false;
		    Car11.GetComponent<Rigidbody>().isKinematic = true;

		}
		
		if(EnterArea.name == "CopCarNewArea")
		{
		    Car12ZoneEntered = true;

		    Car12.gameObject.GetComponent<SeekSteer>().enabled = false;
		    Car12.gameObject.GetComponentInChildren<RotateWheels>().enabled = false;
		    Car12.GetComponent<Rigidbody>().isKinematic = true;

		}
		
		if(EnterArea.name == "Sedan2NewArea")
		{
		    Car13ZoneEntered = true;

		    Car13.gameObject.GetComponent<SeekSteer>().enabled = false;
		    Car13.gameObject.GetComponentInChildren<RotateWheels>().enabled = false;
		    Car13.GetComponent<Rigidbody>().isKinematic = true;

		}
		
		if(EnterArea.name == "Saloon2NewArea")
		{
		    Car14ZoneEntered = true;

		    Car14.gameObject.GetComponent<SeekSteer>().enabled = false;
		    Car14.gameObject.GetComponentInChildren<RotateWheels>().enabled = false;
		    Car14.GetComponent<Rigidbody>().isKinematic = true;

		}

		// Everything from here to the end of this method, including DangerZone and BombZone, runs
		// only while GUIControls.PlayerOnly is true.
		if(GUIControls.PlayerOnly == true)
		{
		

		// This is an else-if chain, so one collider grants at most one permission. A permission
		// raised earlier by another collider stays set until its own exit, or until OnTriggerStay
		// or Update clears it.
		if(EnterArea.tag == "EnterCar1")
		{
			MayEnterCar1 = true;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.tag == "EnterCar2")
		{
			MayEnterCar2 = true;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.tag == "EnterCar3")
		{
			// Cars 3 and 4 clear each other here on entry. The other cars rely on OnTriggerStay
			// and Update to drop a stale permission.
			MayEnterCar3 = true;
			MayEnterCar4 = false;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.tag == "EnterCar4")
		{
			MayEnterCar4 = true;
			MayEnterCar3 = false;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.tag == "EnterCar5")
		{
			MayEnterCar5 = true;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.tag == "EnterCar6")
		{
			MayEnterCar6 = true;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.tag == "EnterCar7")
		{
			MayEnterCar7 = true;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.tag == "EnterCar")
		{
			MayEnterTruck = true;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.tag == "BuggyEnter")
		{
			MayEnterBuggy = true;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.name == "EnterCar8")
		{
			// Enter areas for cars 8 to 17 and the helicopter are matched by object name, the same
			// as the outer areas for cars 8 to 14 above.
			MayEnterCar8 = true;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.name == "EnterCar9")
		{
			MayEnterCar9 = true;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.name == "EnterCar10")
		{
			MayEnterCar10 = true;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.name == "EnterCar11")
		{
			MayEnterCar11 = true;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.name == "EnterCar12")
		{
			MayEnterCar12 = true;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.name == "EnterCar13")
		{
			MayEnterCar13 = true;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.name == "EnterCar14")
		{
			MayEnterCar14 = true;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.name == "EnterCar15")
		{
			MayEnterCar15 = true;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.name == "EnterCar16")
		{
			MayEnterCar16 = true;
			ShowEnterExitButton = true;
			
		}
		
		else if(EnterArea.name == "EnterCar17")
		{
			MayEnterCar17 = true;
			ShowEnterExitButton = true;
			
		}
		
		
		else if(EnterArea.name == "HelicopterArea")
		{
			// The helicopter can be entered only while mission 10 is in progress or completed.
			// Otherwise the button is forced off and the notice is started, which Update then
			// shows for three seconds.
			if (CompleteMissions.CompletingMission10 == true || CompleteMissions.CompletedMission10 == true)
			{
			MayEnterHelicopter = true;
			ShowEnterExitButton = true;
			StartHelicopterText = false;
			}
			else if (CompleteMissions.CompletingMission10 != true || CompleteMissions.CompletedMission10 != true)
			{
			MayEnterHelicopter = false;
			ShowEnterExitButton = false;
			StartHelicopterText = true;
			}
			
		}
		
		// Both zone checks are plain ifs after the chain, so they still run when the same collider
		// also matched an enter permission above.
		if(EnterArea.name == "DangerZone")
		{
			InDangerZone = true;
			StartTextCountdown = true;
		}
		
		// BombZone sets InDangerZone as well, and either zone starts the text countdown.
		if(EnterArea.name == "BombZone")
		{
			InBombZone = true;
			InDangerZone = true;
			StartTextCountdown = true;
		}
		}
		
		
		
		
	}
	
	/// <summary>
	/// Called on every physics step for each trigger still overlapped, and unlike OnTriggerEnter it
	/// does not check GUIControls.PlayerOnly. Each branch raises one car's flag and clears the
	/// other sixteen. When two car enter areas overlap, the contact Unity reports last in a step
	/// holds the permission. Truck, buggy and helicopter permissions and ShowEnterExitButton are
	/// left unchanged.
	/// </summary>
	void OnTriggerStay (Collider CarArea)
	{
		
		// Tags decide cars 1 to 7 and object names decide cars 8 to 17, the same scheme used on
		// entry.
		if(CarArea.tag == "EnterCar1")
		{
			MayEnterCar1 = true;
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
			MayEnterCar5 = false;
			MayEnterCar6 = false;
			MayEnterCar7 = false;
			MayEnterCar8 = false;
			MayEnterCar9 = false;
			MayEnterCar10 = false;
			MayEnterCar11 = false;
			MayEnterCar12 = false;
			MayEnterCar13 = false;
			MayEnterCar14 = false;
			MayEnterCar15 = false;
			MayEnterCar16 = false;
			MayEnterCar17 = false;
			
		}
		
		else if(CarArea.tag == "EnterCar2")
		{
			MayEnterCar2 = true;
			MayEnterCar1 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
			MayEnterCar5 = false;
			MayEnterCar6 = false;
			MayEnterCar7 = false;
			MayEnterCar8 = false;
			MayEnterCar9 = false;
			MayEnterCar10 = false;
			MayEnterCar11 = false;
			MayEnterCar12 = false;
			MayEnterCar13 = false;
			MayEnterCar14 = false;
			MayEnterCar15 = false;
			MayEnterCar16 = false;
			MayEnterCar17 = false;
			
		}
		
		else if(CarArea.tag == "EnterCar3")
		{
			MayEnterCar3 = true;
			MayEnterCar1 = false;
			MayEnterCar2 = false;
			MayEnterCar4 = false;
			MayEnterCar5 = false;
			MayEnterCar6 = false;
			MayEnterCar7 = false;
			MayEnterCar8 = false;
			MayEnterCar9 = false;
			MayEnterCar10 = false;
			MayEnterCar11 = false;
			MayEnterCar12 = false;
			MayEnterCar13 = false;
			MayEnterCar14 = false;
			MayEnterCar15 = false;
			MayEnterCar16 = false;
			MayEnterCar17 = false;
		}
		

		else if(CarArea.tag == "EnterCar4")
		{
			MayEnterCar4 = true;
			MayEnterCar1 = false;
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar5 = false;
			MayEnterCar6 = false;
			MayEnterCar7 = false;
			MayEnterCar8 = false;
			MayEnterCar9 = false;
			MayEnterCar10 = false;
			MayEnterCar11 = false;
			MayEnterCar12 = false;
			MayEnterCar13 = false;
			MayEnterCar14 = false;
			MayEnterCar15 = false;
			MayEnterCar16 = false;
			MayEnterCar17 = false;
			
		}
		
		else if(CarArea.tag == "EnterCar5")
		{
			MayEnterCar5 = true;
			MayEnterCar1 = false;
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
			MayEnterCar6 = false;
			MayEnterCar7 = false;
			MayEnterCar8 = false;
			MayEnterCar9 = false;
			MayEnterCar10 = false;
			MayEnterCar11 = false;
			MayEnterCar12 = false;
			MayEnterCar13 = false;
			MayEnterCar14 = false;
			MayEnterCar15 = false;
			MayEnterCar16 = false;
			MayEnterCar17 = false;
			
		}
		

		else if(CarArea.tag == "EnterCar6")
		{
			MayEnterCar6 = true;
			MayEnterCar1 = false;
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
			MayEnterCar5 = false;
			MayEnterCar7 = false;
			MayEnterCar8 = false;
			MayEnterCar9 = false;
			MayEnterCar10 = false;
			MayEnterCar11 = false;
			MayEnterCar12 = false;
			MayEnterCar13 = false;
			MayEnterCar14 = false;
			MayEnterCar15 = false;
			MayEnterCar16 = false;
			MayEnterCar17 = false;
			
		}
		

		else if(CarArea.tag == "EnterCar7")
		{
			MayEnterCar7 = true;
			MayEnterCar1 = false;
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
			MayEnterCar5 = false;
			MayEnterCar6 = false;
			MayEnterCar8 = false;
			MayEnterCar9 = false;
			MayEnterCar10 = false;
			MayEnterCar11 = false;
			MayEnterCar12 = false;
			MayEnterCar13 = false;
			MayEnterCar14 = false;
			MayEnterCar15 = false;
			MayEnterCar16 = false;
			MayEnterCar17 = false;
			
		}
		
		else if(CarArea.name == "EnterCar8")
		{
			// From car 8 onward the match is on the collider's GameObject name.
			MayEnterCar8 = true;
			MayEnterCar1 = false;
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
			MayEnterCar5 = false;
			MayEnterCar6 = false;
			MayEnterCar7 = false;
			MayEnterCar9 = false;
			MayEnterCar10 = false;
			MayEnterCar11 = false;
			MayEnterCar12 = false;
			MayEnterCar13 = false;
			MayEnterCar14 = false;
			MayEnterCar15 = false;
			MayEnterCar16 = false;
			MayEnterCar17 = false;
			
		}
		
		else if(CarArea.name == "EnterCar9")
		{
			MayEnterCar9 = true;
			MayEnterCar1 = false;
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
			MayEnterCar5 = false;
			MayEnterCar6 = false;
			MayEnterCar7 = false;
			MayEnterCar8 = false;
			MayEnterCar10 = false;
			MayEnterCar11 = false;
			MayEnterCar12 = false;
			MayEnterCar13 = false;
			MayEnterCar14 = false;
			MayEnterCar15 = false;
			MayEnterCar16 = false;
			MayEnterCar17 = false;
			
		}	
		
		else if(CarArea.name == "EnterCar10")
		{
			MayEnterCar10 = true;
			MayEnterCar1 = false;
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
			MayEnterCar5 = false;
			MayEnterCar6 = false;
			MayEnterCar7 = false;
			MayEnterCar8 = false;
			MayEnterCar9 = false;
			MayEnterCar11 = false;
			MayEnterCar12 = false;
			MayEnterCar13 = false;
			MayEnterCar14 = false;
			MayEnterCar15 = false;
			MayEnterCar16 = false;
			MayEnterCar17 = false;
			
		}
		
		else if(CarArea.name == "EnterCar11")
		{
			MayEnterCar11 = true;
			MayEnterCar1 = false;
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
			MayEnterCar5 = false;
			MayEnterCar6 = false;
			MayEnterCar7 = false;
			MayEnterCar8 = false;
			MayEnterCar9 = false;
			MayEnterCar10 = false;
			MayEnterCar12 = false;
			MayEnterCar13 = false;
			MayEnterCar14 = false;
			MayEnterCar15 = false;
			MayEnterCar16 = false;
			MayEnterCar17 = false;
			
		}
		
		else if(CarArea.name == "EnterCar12")
		{
			MayEnterCar12 = true;
			MayEnterCar1 = false;
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
			MayEnterCar5 = false;
			MayEnterCar6 = false;
			MayEnterCar7 = false;
			MayEnterCar8 = false;
			MayEnterCar9 = false;
			MayEnterCar10 = false;
			MayEnterCar11 = false;
			MayEnterCar13 = false;
			MayEnterCar14 = false;
			MayEnterCar15 = false;
			MayEnterCar16 = false;
			MayEnterCar17 = false;
			
		}
		
		else if(CarArea.name == "EnterCar13")
		{
			MayEnterCar13 = true;
			MayEnterCar1 = false;
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
			MayEnterCar5 = false;
			MayEnterCar6 = false;
			MayEnterCar7 = false;
			MayEnterCar8 = false;
			MayEnterCar9 = false;
			MayEnterCar10 = false;
			MayEnterCar11 = false;
			MayEnterCar12 = false;
			MayEnterCar14 = false;
			MayEnterCar15 = false;
			MayEnterCar16 = false;
			MayEnterCar17 = false;
			
		}
		
		else if(CarArea.name == "EnterCar14")
		{
			MayEnterCar14 = true;
			MayEnterCar1 = false;
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
			MayEnterCar5 = false;
			MayEnterCar6 = false;
			MayEnterCar7 = false;
			MayEnterCar8 = false;
			MayEnterCar9 = false;
			MayEnterCar10 = false;
			MayEnterCar11 = false;
			MayEnterCar12 = false;
			MayEnterCar13 = false;
			MayEnterCar15 = false;
			MayEnterCar16 = false;
			MayEnterCar17 = false;
			
		}	
		
		else if(CarArea.name == "EnterCar15")
		{
			MayEnterCar15 = true;
			MayEnterCar1 = false;
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
			MayEnterCar5 = false;
			MayEnterCar6 = false;
			MayEnterCar7 = false;
			MayEnterCar8 = false;
			MayEnterCar9 = false;
			MayEnterCar10 = false;
			MayEnterCar11 = false;
			MayEnterCar12 = false;
			MayEnterCar13 = false;
			MayEnterCar14 = false;
			MayEnterCar16 = false;
			MayEnterCar17 = false;
			
		}
		
		else if(CarArea.name == "EnterCar16")
		{
			MayEnterCar16 = true;
			MayEnterCar1 = false;
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
			MayEnterCar5 = false;
			MayEnterCar6 = false;
			MayEnterCar7 = false;
			MayEnterCar8 = false;
			MayEnterCar9 = false;
			MayEnterCar10 = false;
			MayEnterCar11 = false;
			MayEnterCar12 = false;
			MayEnterCar13 = false;
			MayEnterCar14 = false;
			MayEnterCar15 = false;
			MayEnterCar17 = false;
			
		}
		
		else if(CarArea.name == "EnterCar17")
		{
			MayEnterCar17 = true;
			MayEnterCar1 = false;
			MayEnterCar2 = false;
			MayEnterCar3 = false;
			MayEnterCar4 = false;
			MayEnterCar5 = false;
			MayEnterCar6 = false;
			MayEnterCar7 = false;
			MayEnterCar8 = false;
			MayEnterCar9 = false;
			MayEnterCar10 = false;
			MayEnterCar11 = false;
			MayEnterCar12 = false;
			MayEnterCar13 = false;
			MayEnterCar14 = false;
			MayEnterCar15 = false;
			MayEnterCar16 = false;
			
		}
		
		
	}
	
	/// <summary>
	/// Mirrors OnTriggerEnter without the PlayerOnly condition, so flags raised earlier are lowered
	/// even if the player's state changed in between. All checks are independent ifs, so one
	/// collider can clear several flags at once.
	/// </summary>
	void OnTriggerExit(Collider CarDoor)
	{
		
		// Leaving the truck's or the buggy's outer area also hides the button, because both areas
		// raised it on entry.
		if(CarDoor.tag == "CarEnter")
		{ 
			
			TruckZoneEntered = false;
			ShowEnterExitButton = false;
		}
		
		if(CarDoor.tag == "BuggyEnter")
		{ 
				
			BuggyZoneEntered = false;
			ShowEnterExitButton = false;
			
		}
		
		// The zone flag is cleared every time. The car goes back to its AI only when
		// GUIControls.DroveCar1 and SeekSteer.InAI1Area are both not true. Otherwise it stays
		// frozen, with steering, wheels and physics off.
		if(CarDoor.tag == "Car1Area")
		{
			Car1ZoneEntered = false;
			if (GUIControls.DroveCar1 != true && SeekSteer.InAI1Area != true) 
			{
			    Car1ZoneEntered = false;
			    // Undoes the freeze from OnTriggerEnter in the same order: steering, wheel
			    // rotation, then non-kinematic physics so forces move the car again.
			    Car1.gameObject.GetComponent<SeekSteer>().enabled = true;
			    Car1.gameObject.GetComponentInChildren<RotateWheels>().enabled = true;
			    Car1.transform.GetComponent<Rigidbody>().isKinematic = false;
			}
			
		}
		
		if(CarDoor.tag == "Car2Area")
		{
			Car2ZoneEntered = false;
			if (GUIControls.DroveCar2 != true && SeekSteer.InAI2Area != true) 
			{
			    Car2ZoneEntered = false;
			    Car2.gameObject.GetComponent<SeekSteer>().enabled = true;
			    Car2.gameObject.GetComponentInChildren<RotateWheels>().enabled = true;
			    Car2.transform.GetComponent<Rigidbody>().isKinematic = false;
			}
			
		}
		
		if(CarDoor.tag == "Car3Area")
		{
			Car3ZoneEntered = false;
			if (GUIControls.DroveCar3 != true && SeekSteer.InAI3Area != true) 
			{
			    Car3ZoneEntered = false;
			    Car3.gameObject.GetComponent<SeekSteer>().enabled = true;
			    Car3.gameObject.GetComponentInChildren<RotateWheels>().enabled = true;
			    Car3.transform.GetComponent<Rigidbody>().isKinematic = false;
			}
			
		}
		
		if(CarDoor.tag == "Car4Area")
		{
			Car4ZoneEntered = false;
			if (GUIControls.DroveCar4 != true && SeekSteer.InAI4Area != true) 
			{
			    Car4ZoneEntered = false;
			    Car4.gameObject.GetComponent<SeekSteer>().enabled = true;
			    Car4.gameObject.GetComponentInChildren<RotateWheels>().enabled = true;
			    Car4.transform.GetComponent<Rigidbody>().isKinematic = false;
			}
			
		}
		
		if(CarDoor.tag == "Car5Area")
		{
			Car5ZoneEntered = false;
			if (GUIControls.DroveCar5 != true && SeekSteer.InAI5Area != true) 
			{
			    Car5ZoneEntered = false;
			    Car5.gameObject.GetComponent<SeekSteer>().enabled = true;
			    Car5.gameObject.GetComponentInChildren<RotateWheels>().enabled = true;
			    Car5.transform.GetComponent<Rigidbody>().isKinematic = false;
			}
			
		}
		
		if(CarDoor.tag == "Car6Area")
		{
			Car6ZoneEntered = false;
			if (GUIControls.DroveCar6 != true && SeekSteer.InAI6Area != true) 
			{
			    Car6ZoneEntered = false;
			    Car6.gameObject.GetComponent<SeekSteer>().enabled = true;
			    Car6.gameObject.GetComponentInChildren<RotateWheels>().enabled = true;
			    Car6.transform.GetComponent<Rigidbody>().isKinematic = false;
			}
			
		}
		
		if(CarDoor.tag == "Car7Area")
		{
			Car7ZoneEntered = false;
			if (GUIControls.DroveCar7 != true && SeekSteer.InAI7Area != true) 
			{
			    Car7ZoneEntered = false;
			    Car7.gameObject.GetComponent<SeekSteer>().enabled = true;
			    Car7.gameObject.GetComponentInChildren<RotateWheels>().enabled = true;
			    Car7.transform.GetComponent<Rigidbody>().isKinematic = false;
			}
			
		}
		
		// Cars 8 to 14 follow the same release rule. Their areas are matched by name, and release
		// is gated by GUIControls.DroveCarN and SeekSteer.InAINArea with the same index.
		if(CarDoor.name == "SportscarNewArea")
		{
			Car8ZoneEntered = false;
			if (GUIControls.DroveCar8 != true && SeekSteer.InAI8Area != true) 
			{
			    Car8ZoneEntered = false;
			    Car8.gameObject.GetComponent<SeekSteer>().enabled = true;
			    Car8.gameObject.GetComponentInChildren<RotateWheels>().enabled = true;
			    Car8.transform.GetComponent<Rigidbody>().isKinematic = false;
			}
			
		}
		
		if(CarDoor.name == "PickupNewArea")
		{
			Car9ZoneEntered = false;
			if (GUIControls.DroveCar9 != true && SeekSteer.InAI9Area != true) 
			{
			    Car9ZoneEntered = false;
			    Car9.gameObject.GetComponent<SeekSteer>().enabled = true;
			    Car9.gameObject.GetComponentInChildren<RotateWheels>().enabled = true;
			    Car9.transform.GetComponent<Rigidbody>().isKinematic = false;
			}
			
		}
		
		if(CarDoor.name == "SedanNewArea")
		{
			Car10ZoneEntered = false;
			if (GUIControls.DroveCar10 != true && SeekSteer.InAI10Area != true) 
			{
			    Car10ZoneEntered = false;
			    Car10.gameObject.GetComponent<SeekSteer>().enabled = true;
			    Car10.gameObject.GetComponentInChildren<RotateWheels>().enabled = true;
			    Car10.transform.GetComponent<Rigidbody>().isKinematic = false;
			}
			
		}
		
		if(CarDoor.name == "SaloonNewArea")
		{
			Car11ZoneEntered = false;
			if (GUIControls.DroveCar11 != true && SeekSteer.InAI11Area != true) 
			{
			    Car11ZoneEntered = false;
			    Car11.gameObject.GetComponent<SeekSteer>().enabled = true;
			    Car11.gameObject.GetComponentInChildren<RotateWheels>().enabled = true;
			    Car11.transform.GetComponent<Rigidbody>().isKinematic = false;
			}
			
		}
		
		if(CarDoor.name == "CopCarNewArea")
		{
			Car12ZoneEntered = false;
			if (GUIControls.DroveCar12 != true && SeekSteer.InAI12Area != true) 
			{
			    Car12ZoneEntered = false;
			    Car12.gameObject.GetComponent<SeekSteer>().enabled = true;
			    Car12.gameObject.GetComponentInChildren<RotateWheels>().enabled = true;
			    Car12.transform.GetComponent<Rigidbody>().isKinematic = false;
			}
			
		}
		
		if(CarDoor.name == "Sedan2NewArea")
		{
			Car13ZoneEntered = false;
			if (GUIControls.DroveCar13 != true && SeekSteer.InAI13Area != true) 
			{
			    Car13ZoneEntered = false;
			    Car13.gameObject.GetComponent<SeekSteer>().enabled = true;
			    Car13.gameObject.GetComponentInChildren<RotateWheels>().enabled = true;
			    Car13.transform.GetComponent<Rigidbody>().isKinematic = false;
			}
			
		}
		
		if(CarDoor.name == "Saloon2NewArea")
		{
			Car14ZoneEntered = false;
			if (GUIControls.DroveCar14 != true && SeekSteer.InAI14Area != true) 
			{
			    Car14ZoneEntered = false;
			    Car14.gameObject.GetComponent<SeekSteer>().enabled = true;
			    Car14.gameObject.GetComponentInChildren<RotateWheels>().enabled = true;
			    Car14.transform.GetComponent<Rigidbody>().isKinematic = false;
			}
			
		}
		
		// Leaving any enter area clears that car's permission and hides the shared button, even if
		// another enter area is still overlapped.
		if(CarDoor.tag == "EnterCar1")
		{
			MayEnterCar1 = false;
			ShowEnterExitButton = false;
		}
		
		if(CarDoor.tag == "EnterCar2")
		{
			MayEnterCar2 = false;
			ShowEnterExitButton = false;
		}
		
		if(CarDoor.tag == "EnterCar3")
		{
			MayEnterCar3 = false;
			ShowEnterExitButton = false;
		}
		
		if(CarDoor.tag == "EnterCar4")
		{
			MayEnterCar4 = false;
			ShowEnterExitButton = false;
		}
		
		if(CarDoor.tag == "EnterCar5")
		{
			MayEnterCar5 = false;
			ShowEnterExitButton = false;
		}
		
		if(CarDoor.tag == "EnterCar6")
		{
			MayEnterCar6 = false;
			ShowEnterExitButton = false;
		}
		
		if(CarDoor.tag == "EnterCar7")
		{
			MayEnterCar7 = false;
			ShowEnterExitButton = false;
		}
		
		if(CarDoor.name == "EnterCar8")
		{
			MayEnterCar8 = false;
			ShowEnterExitButton = false;
		}
		
		if(CarDoor.name == "EnterCar9")
		{
			MayEnterCar9 = false;
			ShowEnterExitButton = false;
		}
		
		if(CarDoor.name == "EnterCar10")
		{
			MayEnterCar10 = false;
			ShowEnterExitButton = false;
		}
		
		if(CarDoor.name == "EnterCar11")
		{
			MayEnterCar11 = false;
			ShowEnterExitButton = false;
		}
		
		if(CarDoor.name == "EnterCar12")
		{
			MayEnterCar12 = false;
			ShowEnterExitButton = false;
		}
		
		if(CarDoor.name == "EnterCar13")
		{
			MayEnterCar13 = false;
			ShowEnterExitButton = false;
		}
		
		if(CarDoor.name == "EnterCar14")
		{
			MayEnterCar14 = false;
			ShowEnterExitButton = false;
		}
		
		if(CarDoor.name == "EnterCar15")
		{
			MayEnterCar15 = false;
			ShowEnterExitButton = false;
		}
		
		if(CarDoor.name == "EnterCar16")
		{
			MayEnterCar16 = false;
			ShowEnterExitButton = false;
		}
		
		if(CarDoor.name == "EnterCar17")
		{
			MayEnterCar17 = false;
			ShowEnterExitButton = false;
		}
		
		// Leaving the helicopter area always clears its permission, whether or not it was granted.
		// A notice that has started keeps counting down in Update.
		if(CarDoor.name == "HelicopterArea")
		{
			MayEnterHelicopter = false;
			ShowEnterExitButton = false;
		}
		
		// The truck's permission is cleared by the EnterCar tag, separately from the CarEnter tag
		// that clears its zone flag further up.
		if(CarDoor.tag == "EnterCar")
		{
			MayEnterTruck = false;
			ShowEnterExitButton = false;
			
		}
		
		if(CarDoor.tag == "BuggyEnter")
		{
			MayEnterBuggy = false;
			ShowEnterExitButton = false;
			
		}
		
		// Only the zone flags are cleared here, and StartTextCountdown keeps its value. Leaving
		// BombZone alone leaves InDangerZone true until an object named DangerZone is also left.
		if(CarDoor.name == "DangerZone")
		{
			InDangerZone = false;
		}
		
		if(CarDoor.name == "BombZone")
		{
			InBombZone = false;
		}
		
		
	}
	
}
