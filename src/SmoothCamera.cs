/*
 * Places the camera at an offset behind or in front of a target and orbits it by touchpad input
 * each frame, or copies the target's pose when stickToTarget is set.
 */
using UnityEngine;
using TouchControlsKit;

public class SmoothCamera : MonoBehaviour
{
	public Transform target;
	public int RotateSpeed = 5;
    public float distance = 3.0f;
    public float height = 3.0f;
    public float damping = 5.0f;
    public bool smoothRotation = true;
    public bool followBehind = true;
    public float rotationDamping = 10.0f;

    public bool stickToTarget = false;

	void LateUpdate()
	{
		// Vertical is negated so the two touchpad axes form the rotation axis passed to
		// RotateAround.
		Vector2 rotate = new Vector2(-TouchControlsKit.InputManager.GetAxis("Touchpad", "Vertical"), TouchControlsKit.InputManager.GetAxis("Touchpad", "Horizontal")); 
		Vector3 pivot = new Vector3(0, target.localPosition.x, 0); 

        if(stickToTarget == false)
        {
            Vector3 pos;
            if(followBehind)
            {
                pos = target.TransformPoint(0, height, -distance);
            } else{
                pos = target.TransformPoint(0, height, distance);
            }

            // Vector3.Lerp clamps its fraction to 1, so with damping at 5 the camera lands exactly
            // on the offset point each frame.
            transform.position = Vector3.Lerp(target.position, pos, damping);

            if(smoothRotation)
            {
                // Turns RotateSpeed degrees about the pivot every frame.
                transform.RotateAround(pivot, rotate, RotateSpeed);
            }
            else
                transform.RotateAround(pivot, rotate, RotateSpeed);
        } else{
            transform.position = target.transform.position;
            transform.rotation = target.transform.rotation;
        }	
	}
}
