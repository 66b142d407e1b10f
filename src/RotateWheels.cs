using UnityEngine;

/// <summary>
/// Spins the wheel object about its x axis while enabled; the car scripts turn it off when the car
/// is parked or wrecked.
/// </summary>
public class RotateWheels : MonoBehaviour {

	public float Speed = 360f;

	void Update () {
		transform.Rotate(Speed * Time.deltaTime, 0, 0);
	}
}
