/*
 * Each press of T spawns a bullet at the muzzle object, sends it along this object's forward axis
 * at BulletSpeed and destroys it three seconds later.
 */
using UnityEngine;

public class GunFire : MonoBehaviour {

	public GameObject Bullet;
	public GameObject BulletsLocation;
	private Vector3 BulletLocation;
	public float BulletSpeed=1f;

	void Update () {
		BulletLocation = BulletsLocation.transform.position;
		if (Input.GetKeyDown ("t")) {
		
		var bullet = (GameObject)Instantiate (Bullet,BulletLocation, Quaternion.identity);
		bullet.rigidbody.velocity = transform.TransformDirection (new Vector3 (0, 0, BulletSpeed));
		Destroy (bullet, 3.0f);
		}
	}
}
