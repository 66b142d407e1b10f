/*
 * Moves the player to the garage's entry point and shows the garage cars when the player's
 * collider enters this trigger. A car entering shows a message instead, which hides itself after
 * 1.5 seconds.
 */
using UnityEngine;

public class GarageScript : MonoBehaviour {

	public GameObject Player;
	public GameObject GarageCars;
	public Transform GarageEnterPoint;
	public UnityEngine.UI.Text GarageText;
	public static Vector3 GarageEnterPointV3;
	public static bool EnteredGarage;
	public static bool ShowGarageText;
	public static float GarageTextTime=1.5f;

	// Use this for initialization
	void Start () {
		// Kept in a static field so any script can read the entry point without a reference to
		// this component.
		GarageEnterPointV3 = GarageEnterPoint.position;
		GarageCars.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (ShowGarageText) {
			GarageTextTime -= Time.deltaTime;		
		}
		// Resetting to 1.5 after hiding gives the next car entry a full display period.
		if (GarageTextTime <= 0) {
			GarageText.enabled = false;
			ShowGarageText = false;
			GarageTextTime = 1.5f;		
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") {
			GarageCars.SetActive (true);
			EnteredGarage = true;
			Player.transform.position = GarageEnterPointV3;	
		}
		if (other.tag == "PlayerCar") {
			ShowGarageText = true;
			GarageText.enabled=true;
			GarageText.text="Get out of the car to enter the garage.";
		}
	}
}
