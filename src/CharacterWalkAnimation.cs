/*
 * Walks a pedestrian forward in local space each frame and plays its clip named "Animation" at
 * AnimationSpeed. Turn triggers rotate it 90 degrees. Missile triggers, bullet collisions or the
 * shared PedestrianHit flag knock it over by unfreezing rotation, disabling animation, zeroing
 * speed and applying forces. Collisions with cars, AI cars or buildings only stop it.
 */
using UnityEngine;

public class CharacterWalkAnimation : MonoBehaviour {
	
	public GameObject Character;
	public Animation CharacterMoveAnimation;
	public float MovingForce = 100.0f;
	public float AnimationSpeed = 1.0f;
	
	public float TimeSinceHit;
	public static bool StartHitTimer;

	public static int PedestrianTotals = 100;

	/// <summary>
	/// Static, so it is shared by all pedestrians: the first instance whose Update sees it set
	/// handles the knockdown and clears it.
	/// </summary>
	public static bool PedestrianHit;
	public static bool PedestrianShot;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(PedestrianHit == true)
		{
			Character.rigidbody.freezeRotation = false;
			Character.gameObject.GetComponent<Animation>().enabled = false;
			Character.GetComponent<CharacterWalkAnimation>().MovingForce = 0;
			Character.GetComponent<CharacterWalkAnimation>().AnimationSpeed = 0;
			// An explosion of strength 1000 and radius 10 centred on this object, then a forward
			// push of 5 applied 10 units above the body, which tips it over.
			Character.rigidbody.AddExplosionForce(1000, this.transform.position, 10);
			Character.rigidbody.AddForceAtPosition((Vector3.forward * 5) , new Vector3 (Character.transform.position.x, Character.transform.position.y + 10, Character.transform.position.z));
			PedestrianHit = false;
		}
		
		// This runs after the hit block, so the handlers act on this object only once Update has
		// run.
		Character = this.gameObject;
		

		
		CharacterMoveAnimation["Animation"].speed = AnimationSpeed;
		
		// A local-space step: at MovingForce 100 and a 0.02 second frame it moves 2 units.
		Character.transform.Translate(Vector3.forward * Time.deltaTime * MovingForce);
		
	}
	

	
	void OnTriggerEnter(Collider other)
	{
		
		if(other.gameObject.name == "TurnRight")
		{
			Character.transform.Rotate(0, 90, 0);
		}
		
		if(other.gameObject.name == "TurnLeft")
		{
			Character.transform.Rotate(0, -90, 0);
		}


		if(other.gameObject.name == "Missile R(Clone)" || other.gameObject.name == "Missile L(Clone)")
		{
			Character.rigidbody.freezeRotation = false;
			Character.gameObject.GetComponent<Animation>().enabled = false;
			Character.GetComponent<CharacterWalkAnimation>().MovingForce = 0;
			Character.GetComponent<CharacterWalkAnimation>().AnimationSpeed = 0;
			Character.rigidbody.AddExplosionForce(1000, this.transform.position, 10);
			Character.rigidbody.AddForceAtPosition((Vector3.forward * 5) , new Vector3 (Character.transform.position.x, Character.transform.position.y + 10, Character.transform.position.z));
			PedestrianHit = false;
		}
		
		
	}
	
	void OnCollisionEnter(Collision other)
	{
		// Stops the pedestrian without adding forces.
		if(other.gameObject.tag == "PlayerCar" || other.gameObject.tag == "AICars" || other.gameObject.layer == LayerMask.NameToLayer("Building"))
		{
			Character.rigidbody.freezeRotation = false;
			Character.gameObject.GetComponent<Animation>().enabled = false;
			Character.GetComponent<CharacterWalkAnimation>().MovingForce = 0;
			Character.GetComponent<CharacterWalkAnimation>().AnimationSpeed = 0;
		}
		
		if(other.gameObject.tag == "Bullet")
		{
			Character.rigidbody.freezeRotation = false;
			Character.gameObject.GetComponent<Animation>().enabled = false;
			Character.GetComponent<CharacterWalkAnimation>().MovingForce = 0;
			Character.GetComponent<CharacterWalkAnimation>().AnimationSpeed = 0;
			Character.rigidbody.AddExplosionForce(1000, this.transform.position, 10);
			Character.rigidbody.AddForceAtPosition((Vector3.forward * 5) , new Vector3 (Character.transform.position.x, Character.transform.position.y + 10, Character.transform.position.z));
			PedestrianHit = false;
		}
	}
	
}
