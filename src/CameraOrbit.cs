/*
 * Orbits the camera around Target from touchpad drag, switching to a fixed over-the-shoulder
 * framing while GunScript.IsAiming is set. Each LateUpdate first adjusts the follow distance from
 * the last pitch change, then updates yaw x and pitch y, clamps the pitch and places the camera.
 */
using UnityEngine;

public class CameraOrbit : MonoBehaviour 
{
	public Transform Target;
	
	public float Distance = 5.0f;
	/// <summary>
	/// Static, so every instance shares the yaw and pitch and they carry over between frames; Awake
	/// seeds them from the starting rotation.
	/// </summary>
	public static float x = 0.0f;
	public static float y = 0.0f;
	public float xSpeed = 250.0f;
	public float ySpeed = 120;
	public float yMinLimit = -20.0f;
	public float yMaxLimit = 80.0f;
	public float Offset =1f;

	public bool YisTheSame;
	public float PreviousY;
	public float RayDistance;
	public float SpeedofY;
	
	public bool LockCamera;
	public float AimOffset;
	
	void Awake ()
	{
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		
		if(GetComponent<Rigidbody>() != null)
		{
			rigidbody.freezeRotation = true;
		}
	}
	
	void LateUpdate ()
	{
		Mathf.Clamp(transform.localPosition.y, 0, Mathf.Infinity);
		
		if (!LockCamera)
		{
			Distance = Mathf.Clamp(Distance,0.8f,2.5f);
			SpeedofY = Mathf.Clamp (SpeedofY,-15,15);
			
			// Drag is scaled by three and then shaped: it is capped to -20..15, and small nonzero
			// values are pushed out to 3 or -3, e.g. 1 becomes 3.
			SpeedofY =TouchControlsKit.InputManager.GetAxis("Touchpad","Vertical") * ySpeed * 3;
			
			if (SpeedofY > 15)
			{
				SpeedofY = 15;
			}
			
			if (SpeedofY > 0 && SpeedofY < 2)
			{
				SpeedofY = 3;
			}
			
			if (SpeedofY < -20)
			{
				SpeedofY = -20;
			}
			
			if (SpeedofY < 0 && SpeedofY > -3)
			{
				SpeedofY = -3;
			}
			
			//Camera Code
			if (PreviousY == y)
			{
				YisTheSame = true;
			}
			
			if (PreviousY != y)
			{
				YisTheSame = false;
			}
			
			// y still holds last frame's pitch here, because it is updated further down. Pitch
			// falling under positive drag with SpeedofY 15 shortens Distance by 0.15, and rising
			// pitch lengthens it. The result is clamped back into 0.8..2.5 at the start of the
			// next LateUpdate.
			if (y < PreviousY && !YisTheSame)
			{
				Distance -= (0.01f * SpeedofY);
				PreviousY =  y;
				YisTheSame = true;
			}
			
			if (y > PreviousY && !YisTheSame)
			{
				Distance += (0.01f * -SpeedofY);
				PreviousY =  y;
				YisTheSame = true;
			}
		}
		
		if (Target != null)
		{
			x += TouchControlsKit.InputManager.GetAxis("Touchpad","Horizontal") * xSpeed;
			y -= TouchControlsKit.InputManager.GetAxis("Touchpad","Vertical") * ySpeed;
			
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			
			if (GunScript.IsAiming)
			{
				Quaternion rotation = Quaternion.Euler(y, x, 0);
				// Aiming ignores Distance and Offset and uses a fixed local offset above and
				// behind the target, shifted sideways by AimOffset.
				Vector3 position = rotation * new Vector3(AimOffset,0.7f,-0.9f) + Target.position;
				
				transform.rotation = rotation;
				transform.position = position;
			}
			
			if (!GunScript.IsAiming)
			{	
				Quaternion rotation = Quaternion.Euler(y, x, 0);
				Vector3 position = rotation * new Vector3(0.0f, Offset, -Distance) + Target.position;
				
				transform.rotation = rotation;
				transform.position = position;
			}
		}
	}
	
	/// <summary>
	/// Wraps the angle once by 360 and then clamps it, e.g. -370 becomes -10, which is already
	/// inside -20..80.
	/// </summary>
	static float ClampAngle (float angle,float min,float max)
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
}
