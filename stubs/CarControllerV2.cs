// Stand-in for the car-controller asset the cars carry (CarControllerV2): while enabled, each
// fixed step turns the car by the steering input (the tilt's x when useAccelerometerForSteer,
// else the Horizontal axis) and sets its rigidbody velocity along its forward axis from the
// Vertical axis.
using UnityEngine;

public class CarControllerV2 : MonoBehaviour
{
    public bool steeringWheelControl;
    public bool useAccelerometerForSteer;
    public float maxSpeed = 20f;
    public float turnSpeed = 60f;

    void FixedUpdate()
    {
        float steer = useAccelerometerForSteer ? Input.acceleration.x : Input.GetAxis("Horizontal");
        transform.Rotate(0, steer * turnSpeed * Time.deltaTime, 0);
        if (rigidbody != null)
            rigidbody.velocity = transform.forward * Input.GetAxis("Vertical") * maxSpeed;
    }
}
