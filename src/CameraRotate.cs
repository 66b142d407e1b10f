/*
 * Turns the target about its vertical axis from horizontal touchpad drag. It keeps the camera at
 * the offset captured in Start, rotated by the target's yaw and looking at the target.
 */
using UnityEngine;

public class CameraRotate : MonoBehaviour 
{
	public GameObject target;
	private Vector3 offset;
	public float rotateSpeed = 5.0f;
	
	void Start () 
	{
		offset = target.transform.position - transform.position;
	}
	
	void LateUpdate () 
	{
		float horizontal = TouchControlsKit.InputManager.GetAxis("Touchpad","Horizontal") * rotateSpeed;
		float vertical = TouchControlsKit.InputManager.GetAxis("Touchpad","Vertical") * rotateSpeed;
		target.transform.Rotate(0, horizontal, 0);

		float desiredAngle = target.transform.eulerAngles.y;
		Quaternion rotation = Quaternion.Euler(0, desiredAngle, 0);
		transform.position = target.transform.position - (rotation * offset);
		
		transform.LookAt(target.transform);
	}
}
