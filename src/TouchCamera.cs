/*
 * Pans, rotates and zooms an orthographic camera from touches. One finger drags the view, and two
 * fingers move, twist and pinch it around their midpoint. The previous touch positions, vector and
 * distance carry state between frames, and a frame that changes the finger count only records a
 * new baseline.
 */
using UnityEngine;

public class TouchCamera : MonoBehaviour
{
    /// <summary>
    /// Both null means no gesture; only slot 0 set means a one-finger drag; both set means a
    /// two-finger gesture.
    /// </summary>
    private Vector2?[] oldTouchPositions = {
                                               null,
                                               null
                                           };
    private Vector2 oldTouchVector;
    private float oldTouchDistance;

    void Update()
    {
        if (Input.touchCount == 0)
        {
            oldTouchPositions[0] = null;
            oldTouchPositions[1] = null;
        }
        else if (Input.touchCount == 1)
        {
            // Starting fresh after no touch or after two fingers avoids a jump from a stale
            // position.
            if (oldTouchPositions[0] == null || oldTouchPositions[1] != null)
            {
                oldTouchPositions[0] = Input.GetTouch(0).position;
                oldTouchPositions[1] = null;
            }
            else
            {
                var newTouchPosition = Input.GetTouch(0).position;
                // OrthographicSize is half the view height, so 2*size/pixelHeight is world units
                // per pixel; size 5 at 1000 px gives 0.01, so a 100 px drag moves 1 unit, opposite
                // to the finger.
                transform.position +=
                    transform.TransformDirection((Vector3)
                                                 ((oldTouchPositions[0] - newTouchPosition) *
                                                  GetComponent<Camera>().orthographicSize /
                                                  GetComponent<Camera>().pixelHeight*2f));

                oldTouchPositions[0] = newTouchPosition;
            }
        }
        else
        {
            // Any touches beyond the second are ignored; only touches 0 and 1 are read.
            if (oldTouchPositions[1] == null)
            {
                oldTouchPositions[0] = Input.GetTouch(0).position;
                oldTouchPositions[1] = Input.GetTouch(1).position;
                oldTouchVector = (Vector2)(oldTouchPositions[0] - oldTouchPositions[1]);
                oldTouchDistance = oldTouchVector.magnitude;
            }
            else
            {
                Vector2 screen = new Vector2(GetComponent<Camera>().pixelWidth, GetComponent<Camera>().pixelHeight);

                Vector2[] newTouchPositions = {
												  Input.GetTouch(0).position,
												  Input.GetTouch(1).position
											  };
                Vector2 newTouchVector = newTouchPositions[0] - newTouchPositions[1];
                float newTouchDistance = newTouchVector.magnitude;

                // p0+p1-screen is twice the midpoint's offset from the screen centre, so this
                // turns it into world units; adding the old offset here and subtracting the new
                // one after rotating and zooming keeps the point under the fingers fixed.
                transform.position +=
                    transform.TransformDirection((Vector3)
                                                 ((oldTouchPositions[0] + oldTouchPositions[1] - screen) *
                                                  GetComponent<Camera>().orthographicSize / screen.y*1f));

                // The 2D cross product over both lengths is the sine of the twist angle; clamping
                // keeps Asin within its ±1 domain despite rounding, and dividing by Deg2Rad turns
                // radians into degrees for Euler.
                GetComponent<Camera>().transform.localRotation *=
                    Quaternion.Euler(new Vector3(0, 0,
                                                 Mathf.Asin(
                                                     Mathf.Clamp(
                                                         (oldTouchVector.y * newTouchVector.x -
                                                          oldTouchVector.x * newTouchVector.y) /
                                                         oldTouchDistance / newTouchDistance, -1, 1)) / Mathf.Deg2Rad));

                // Spreading the fingers from 100 to 200 px halves the size, zooming in.
                GetComponent<Camera>().orthographicSize *= oldTouchDistance/newTouchDistance;



                transform.position -=
                    transform.TransformDirection((Vector3)
                                                 ((newTouchPositions[0] + newTouchPositions[1] - screen) *
                                                  GetComponent<Camera>().orthographicSize / screen.y*1f));

                oldTouchPositions[0] = newTouchPositions[0];
                oldTouchPositions[1] = newTouchPositions[1];
                oldTouchVector = newTouchVector;
                oldTouchDistance = newTouchDistance;
            }
        }
    }
}
