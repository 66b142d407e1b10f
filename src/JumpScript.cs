/*
 * Turns touches on JumpButton into the cross-platform Jump button: a touch that begins over the
 * texture presses it, and one that ends over it releases it.
 */
using UnityEngine;

public class JumpScript : MonoBehaviour {
	
	public GUITexture JumpButton; 
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		for (int i = 0, c = Input.touchCount; i < c; ++i) {
			if (Input.GetTouch(i).phase == TouchPhase.Began){
				if((JumpButton.HitTest(Input.GetTouch(i).position))){
					UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.SetButtonDown("Jump");	
				}
			}

			// A finger lifted anywhere other than over the button sends no release.
			if(Input.GetTouch(i).phase == TouchPhase.Ended){
				if((JumpButton.HitTest(Input.GetTouch(i).position))){
					UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.SetButtonUp("Jump");
				}
			}
		}
	}
}
