using UnityEngine;

// This camera smoothes out rotation around the y-axis and height.
// Horizontal Distance to the target is always fixed.

// There are many different ways to smooth the rotation but doing it this way gives you a lot of control over how the camera behaves.

// For every of those smoothed values we calculate the wanted value and the current value.
// Then we smooth it using the Lerp function.
// Then we apply the smoothed values to the transform's position.

public class HelicopterCameraNew : MonoBehaviour 
{
	public Transform Helicopter;
	private Rigidbody playerRigid;
	
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightOffset = 0.75f;
	
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	private float defaultHeight;
	
	public float tiltAngle;
	
	public float minimumFOV = 50.0f;
	public float maximumFOV = 70.0f;
	
	public float maximumTilt = 15.0f;

	void Start() 
	{
		if (!Helicopter)
			return;
		
		playerRigid = Helicopter.rigidbody;
	}
	 
	
	void Update() 
	{
		if (!Helicopter)
			return;
		
		if (playerRigid != Helicopter.rigidbody)
			playerRigid = Helicopter.rigidbody;

		tiltAngle = Mathf.Lerp(tiltAngle, Mathf.Clamp(Helicopter.InverseTransformDirection(playerRigid.velocity).x * 2, -35, 35), Time.deltaTime * 2);

		camera.fieldOfView = Mathf.Lerp(minimumFOV, maximumFOV, playerRigid.velocity.magnitude * 3 / 150);
	}
	

	/// <summary>
	/// Follows in FixedUpdate, so the camera moves in physics steps instead of once per rendered
	/// frame.
	/// </summary>
	void FixedUpdate() 
	{
		if (!Helicopter || !playerRigid)
			return;
		
		float velocity = playerRigid.transform.InverseTransformDirection(playerRigid.velocity).z * 3;
		
		float wantedRotationAngle = Helicopter.eulerAngles.y;
		// The camera swings toward a point 90 degrees from the heading, so it views the helicopter
		// from the side, not from behind.
		float sideRotationAngle = Helicopter.eulerAngles.y + 90f;
		float wantedHeight = Helicopter.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		if (velocity < -2.0f)
			wantedRotationAngle = Helicopter.eulerAngles.y + 180f;  

		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, sideRotationAngle, rotationDamping * Time.deltaTime);
		
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler (0f, currentRotationAngle, 0f);
		
		transform.position = Helicopter.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3 (transform.position.x, currentHeight + defaultHeight, transform.position.z);
		transform.LookAt (new Vector3 (Helicopter.position.x, Helicopter.position.y + heightOffset, Helicopter.position.z));
		// The roll is Clamp(0) and always zero, so the smoothed tiltAngle never reaches this
		// camera.
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, Mathf.Clamp (0, -10, 10));
	}
}
