using UnityEngine;

// This camera smoothes out rotation around the y-axis and height.
// Horizontal Distance to the target is always fixed.

// There are many different ways to smooth the rotation but doing it this way gives you a lot of control over how the camera behaves.

// For every of those smoothed values we calculate the wanted value and the current value.
// Then we smooth it using the Lerp function.
// Then we apply the smoothed values to the transform's position.

public class HelicopterCamera : MonoBehaviour 
{
	public Transform playerCar;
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

	/// <summary>
	/// x and y are static so other scripts can read the orbit angles; GunScript uses y for rifle
	/// aim pitch.
	/// </summary>
	public static float x = 0.0f;
	public static float y = 0.0f;

	public float Distance = 5.0f;
	public float Offset = 1.0f;
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;


	public float SpeedOfY;

	void Awake()
	{
		var angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
	}

	void Start() 
	{
		if (!playerCar)
			return;

		playerRigid = playerCar.rigidbody;
	}
	 
	
	void Update() 
	{
		SpeedOfY = TouchControlsKit.InputManager.GetAxis("Touchpad", "Vertical");


		if (!playerCar)
			return;

		if (playerRigid != playerCar.rigidbody)
			playerRigid = playerCar.rigidbody;

		// Sideways speed gives a smoothed tilt target, clamped to ±35 and clamped again to ±10
		// when applied.
		tiltAngle = Mathf.Lerp(tiltAngle, Mathf.Clamp(playerCar.InverseTransformDirection(playerRigid.velocity).x * 2, -35, 35), Time.deltaTime * 2);

		// FOV widens with speed: 25 units/s gives t = 0.5, which is 60 degrees; 50 units/s or more
		// gives the maximum.
		camera.fieldOfView = Mathf.Lerp(minimumFOV, maximumFOV, playerRigid.velocity.magnitude * 3 / 150);
	}
	

	void LateUpdate() 
	{
		if (playerCar != null)
		{
			x += TouchControlsKit.InputManager.GetAxis("Touchpad", "Horizontal") * xSpeed;
			// Dragging vertically orbits pitch, kept between yMinLimit and yMaxLimit.
			y -= TouchControlsKit.InputManager.GetAxis("Touchpad", "Vertical") * ySpeed;
			
			y = ClampAngle(y, yMinLimit, yMaxLimit);
		}

		if (!playerCar || !playerRigid)
			return;

		// Local forward speed, scaled by 3; below -2, the car counts as reversing and the camera
		// swings to face the front.
		float velocity = playerRigid.transform.InverseTransformDirection(playerRigid.velocity).z * 3;

		float wantedRotationAngle = playerCar.eulerAngles.y;
		float wantedHeight = playerCar.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		if (velocity < -2.0f)
			wantedRotationAngle = playerCar.eulerAngles.y + 180f;  

		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		Quaternion currentRotation = Quaternion.Euler (0f, currentRotationAngle, 0f);

		// With no vertical touch input, the camera chases behind the car; with any input, the free
		// orbit takes over for that frame.
		if (SpeedOfY == 0) {
					transform.position = playerCar.position;
					transform.position -= currentRotation * Vector3.forward * distance;
					transform.position = new Vector3 (transform.position.x, currentHeight + defaultHeight, transform.position.z);
					transform.LookAt (new Vector3 (playerCar.position.x, playerCar.position.y + heightOffset, playerCar.position.z));
					transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, Mathf.Clamp (tiltAngle, -10, 10));
					Debug.Log("Using 0 camera");
			}
			
		if (SpeedOfY != 0) {

			Quaternion rotation = Quaternion.Euler (y, x, 0);
			Vector3 position = rotation * new Vector3 (0.0f, Offset, -Distance) + playerCar.position;
				
			transform.rotation = rotation;
			transform.position = position;
			Debug.Log("Using new camera");

			}
	}

	private float ClampAngle(float angle, float min, float max)
	{
		// A single wrap only brings back angles within one extra turn; Clamp then bounds them to
		// the limits.
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;

		return Mathf.Clamp(angle, min, max);
	}

}
