/*
 * Drives a car from the Vertical and Horizontal input axes: Update samples input and the
 * center-of-mass marker, and FixedUpdate applies them, giving torque and steering only to the
 * front wheels.
 */
using UnityEngine;

public class CarControls : MonoBehaviour {

    public GameObject Car;
    public GameObject CenterOfMass;
    public Vector3 CarCenterOfMass;
    public WheelCollider FR;
    public WheelCollider FL;
    public WheelCollider RR;
    public WheelCollider RL;
    public float ForwardTorque = 1f;
    public float TurnSpeed = 1f;
    public float VerticalInput;
    public float HorizontalInput;
    public AudioSource EngineAudio;


	void Start () {

        Car = gameObject; // This car is what you attach this script to

	}
	

	void Update () {

        VerticalInput = Input.GetAxis("Vertical");
        HorizontalInput = Input.GetAxis("Horizontal");

        // Read every frame so that moving the marker object shifts the rigidbody's balance point
        // on the next physics step.
        CarCenterOfMass = CenterOfMass.transform.localPosition;

	}
    void FixedUpdate()
    {
        Car.rigidbody.centerOfMass = CarCenterOfMass;
       
        if(Input.GetAxis("Vertical") != 0)
        {
            FL.motorTorque = VerticalInput * ForwardTorque;
            FR.motorTorque = VerticalInput * ForwardTorque;
            // Engine pitch follows throttle: full forward (1) gives 1.5, full reverse (-1) gives
            // 0.5.
            EngineAudio.pitch = 1 + (VerticalInput / 2);
            
            
        
        }

        if(Input.GetAxis("Horizontal") != 0)
        {
            
            FL.steerAngle = HorizontalInput * TurnSpeed;
            FR.steerAngle = HorizontalInput * TurnSpeed;
        }

        // With no input, torque and steering are set to zero so the wheels do not keep the last
        // applied values.
        if (Input.GetAxis("Vertical") == 0)
        {
            
            FL.motorTorque = 0f;
            FR.motorTorque = 0f;
        }
        if (Input.GetAxis("Horizontal") == 0)
        {
            FL.steerAngle = 0;
            FR.steerAngle = 0;
        }

        



        
    }
}
