/*
 * Debug aid that draws a 10-unit green ray forward each frame and logs "Hit Player" when the first
 * hit of a 10000-unit forward raycast is tagged Player.
 */
using UnityEngine;

public class RaycastScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 forward = transform.TransformDirection(Vector3.forward) * 10;
   		Debug.DrawRay(transform.position, forward, Color.green);
  		
  		RaycastHit vision;
  		Vector3 forward2 = transform.TransformDirection(Vector3.forward);
    	// Only the nearest hit counts, so anything in front of the player blocks the log.
    	if (Physics.Raycast(transform.position, forward2, out vision, 10000)){
        	if(vision.collider.gameObject.tag == "Player"){
				Debug.Log("Hit Player");
			}
        }
	}
}
