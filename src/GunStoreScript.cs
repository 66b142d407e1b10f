/*
 * Moves the player to the gun store's entry point and shows the store's gun objects when the
 * player's collider enters this trigger. A car entering shows a message instead, which hides after
 * 1.5 seconds.
 */
using UnityEngine;

public class GunStoreScript : MonoBehaviour {

	public GameObject Player;
	public GameObject GunObjects;
	public Transform GunStoreEnterPoint;
	public UnityEngine.UI.Text GunStoreText;
	public static Vector3 GunStoreEnterPointV3;
	public static bool EnteredGunStore;
	public static bool ShowGunStoreText;
	public static float GunStoreTextTime=1.5f;
	
	// Use this for initialization
	void Start () {
		// Kept in a static field so any script can read the entry point.
		GunStoreEnterPointV3 = GunStoreEnterPoint.position;
		GunObjects.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (ShowGunStoreText) {
			GunStoreTextTime -= Time.deltaTime;		
		}
		// The countdown only runs while the message is shown; resetting to 1.5 gives the next car
		// entry a full period.
		if (GunStoreTextTime <= 0) {
			GunStoreText.enabled = false;
			ShowGunStoreText = false;
			GunStoreTextTime = 1.5f;		
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") {
			EnteredGunStore = true;
			Player.transform.position = GunStoreEnterPointV3;	
			GunObjects.SetActive(true);
		}
		if (other.tag == "PlayerCar") {
			ShowGunStoreText=true;
			GunStoreText.enabled=true;
			GunStoreText.text="Get out of the car to enter the gun store.";
		}
	}
}
