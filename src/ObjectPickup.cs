/*
 * The same script sits on several trigger zones and picks its effect from its own object's name,
 * recording mission progress in static flags. Objects tagged Player or PlayerCar drive the ground
 * pickups and the finish, the Helicopter layer drives the box pickups and the Mission10 finish,
 * and a CopCar reaches the finish during mission 2.
 */
using UnityEngine;

public class ObjectPickup : MonoBehaviour {
	
	public static bool ObjectPickedUp = false;
	public static bool EnteredFinish;
	public static bool StartPickupCountdown; 
	public static bool CanStartCompletionCountdown; 
	
	public static bool PickedUpPerson;
	public static bool PickedUpPersonButNoCar;
	public static bool PickedUpBomb;
	public static bool PickedUpBox1;
	public static bool PickedUpBox2;
	public static bool PickedUpBox3;
	public static bool EnteredM10FinishPoint;
	
	public GameObject MissionGTA;
	public GameObject FinishPoint;
	public GameObject Mission3PickUpPoint;
	public GameObject Mission3Person;
	public GameObject Mission4Buggy;
	public GameObject Mission5Bomb;
	public GameObject Mission5PickUpPoint;
	public GameObject Mission5BombInHand;
	public GameObject Mission8Box1;
	public GameObject Mission8Box2;
	public GameObject Mission8Box3;
	
	// Update is called once per frame
	void Update () {
		// Runs every frame on every instance, hiding the GTA pickup and the finish marker whenever
		// no mission is being completed.
		if(!CompleteMissions.MissionsCompleting){
			MissionGTA.gameObject.SetActive(false);
			FinishPoint.SetActive(false);
		}
	}
	
	void OnTriggerEnter (Collider Player){
		if(Player.gameObject.tag == "Player" || Player.tag == "PlayerCar"){
			//Mission_GTA
			if(this.gameObject.name == "MissionGTA"){
				ObjectPickedUp = true;
				StartPickupCountdown = true;
				MissionGTA.SetActive(false);
			}
			
			//M3
			if(this.gameObject.name == "Mission3PickUpPoint"){
				if(CompleteMissions.DrivingAnyCar){
					PickedUpPerson = true;
					StartPickupCountdown = true;
					Mission3PickUpPoint.gameObject.SetActive(false);
					Mission3Person.gameObject.SetActive(false);
					CanStartCompletionCountdown = false;
				}
				else if(!CompleteMissions.DrivingAnyCar){
					// On foot the person is only flagged; the pickup point stays active, so it can
					// be entered again in a car.
					PickedUpPersonButNoCar = true;
				}
			}
			
			//M5
			if(this.gameObject.name == "Mission5PickUpPoint"){
				PickedUpBomb = true;
				StartPickupCountdown = true;
				Mission5Bomb.SetActive(false);
				Mission5PickUpPoint.SetActive(false);
				Mission5BombInHand.SetActive(true);
			}
			
			// Because these flags are static, entering any other zone that carries this script
			// clears the finish state.
			if(this.gameObject.name == "FinishPoint"){
				EnteredFinish = true;
				CanStartCompletionCountdown = true;
			}
			else{
				EnteredFinish = false;
				CanStartCompletionCountdown = false;			
			}
		}

		if(Player.gameObject.layer == LayerMask.NameToLayer("Helicopter")){
			if(this.gameObject.name == "PickUpPoint1"){
				PickedUpBox1 = true;
				Mission8Box1.SetActive(false);
			}
			
			if(this.gameObject.name == "PickUpPoint2"){
				PickedUpBox2 = true;
				Mission8Box2.SetActive(false);
			}
			
			if(this.gameObject.name == "PickUpPoint3"){
				PickedUpBox3 = true;
				Mission8Box3.SetActive(false);
			}
			
			if(this.gameObject.name == "Mission10FinishPoint"){
				EnteredM10FinishPoint = true;
				CanStartCompletionCountdown = true;
			}
		}
		
		// Checks the entering object's name regardless of its tag or layer.
		if(CompleteMissions.CompletingMission2 && Player.name == "CopCar"){
				EnteredFinish = true;
				CanStartCompletionCountdown = true;
		}
	}
}
