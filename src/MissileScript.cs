/*
 * Spawns an explosion at the missile's first collision and removes the missile. Entering a trigger
 * on a named vehicle lowers that vehicle's static total on Bullet by 300, and entering one on the
 * audience raises the pedestrian-hit flag.
 */
using UnityEngine;

public class MissileScript : MonoBehaviour {
	
	GameObject Missile;
	public GameObject Explosion;
	bool Exploded;
	
	void Start () {
		Missile = gameObject;
	}
	
	void Update () {
	}
	
	/// <summary>
	/// Exploded stops a second explosion, because Destroy only takes effect at the end of the frame
	/// and further collisions in that frame would otherwise spawn duplicates. The explosion appears
	/// at the first contact point and is removed after 3 s.
	/// </summary>
	void OnCollisionEnter(Collision other){
		if(!Exploded){
		Vector3 contact = other.contacts[0].point;
		GameObject TempExplosion;
		TempExplosion = Instantiate(Explosion, contact, Quaternion.identity) as GameObject;
			Destroy(TempExplosion, 3.0f);
			Destroy(Missile);
			Exploded = true;
		}
	}

	/// <summary>
	/// Each exact name maps to one counter; for example, entering Pickup lowers Car2Totals by 300,
	/// while PickupNew lowers Car9Totals. These triggers do not check Exploded.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.gameObject.name == "Saloon"){
			Bullet.Car1Totals -= 300;
		}
		
		if(other.gameObject.name == "Pickup"){
			Bullet.Car2Totals -= 300;
		}
		
		if(other.gameObject.name == "CopCar"){
			Bullet.Car3Totals -= 300;
		}
		
		if(other.gameObject.name == "Sportscar"){
			Bullet.Car4Totals -= 300;
		}
		
		if(other.gameObject.name == "Saloon 2"){
			Bullet.Car5Totals -= 300;
		}
		
		if(other.gameObject.name == "Sedan 2"){
			Bullet.Car6Totals -= 300;
		}
		
		if(other.gameObject.name == "Sedan"){
			Bullet.Car7Totals -= 300;
		}
		
		if(other.gameObject.name == "SportscarNew"){
			Bullet.Car8Totals -= 300;
		}
		
		if(other.gameObject.name == "PickupNew"){
			Bullet.Car9Totals -= 300;
		}
		
		if(other.gameObject.name == "SedanNew"){
			Bullet.Car10Totals -= 300;
		}
		
		if(other.gameObject.name == "SaloonNew"){
			Bullet.Car11Totals -= 300;
		}
		
		if(other.gameObject.name == "CopCarNew"){
			Bullet.Car12Totals -= 300;
		}

		if(other.gameObject.name == "Sedan2New"){
			Bullet.Car13Totals -= 300;
		}
		
		if(other.gameObject.name == "Saloon2New"){
			Bullet.Car14Totals -= 300;
		}
		
		if(other.gameObject.name == "Buggy"){
			Bullet.Car15Totals -= 300;
		}
				
		if(other.gameObject.name == "Truck"){
			Bullet.Car16Totals -= 300;
		}
				
		if(other.gameObject.name == "Challenger"){
			Bullet.Car17Totals -= 300;
		}
				
		if(other.gameObject.name == "Porsche"){
			Bullet.Car18Totals -= 300;
		}
				
		if(other.gameObject.name == "California"){
			Bullet.Car19Totals -= 300;
		}

		if(other.gameObject.name == "Audience"){
			CharacterWalkAnimation.PedestrianHit = true;
		}
	}
}
