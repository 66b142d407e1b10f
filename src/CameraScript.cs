/*
 * Keeps the camera orbiting the player: Update stores the player's position each frame, and
 * FixedUpdate rotates the camera around that point using touchpad axes.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

    public GameObject Player;
    public GameObject MainCamera;
    Vector3 PlayerPosition;

    public float PlayerPosX;
    public float PlayerPosY;
    public float PlayerPosZ;

    public int RotateSpeed = 5;

   void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        PlayerPosX = Player.transform.position.x;
        PlayerPosY = Player.transform.position.y;
        PlayerPosZ = Player.transform.position.z;

	}

    void FixedUpdate()
    {
        float Horizontal = TouchControlsKit.InputManager.GetAxis("Touchpad", "Horizontal");
        float Vertical = TouchControlsKit.InputManager.GetAxis("Touchpad", "Vertical");
        // Vertical becomes the axis's x and horizontal its y, with z zero after conversion; input
        // only picks the axis, and each step turns RotateSpeed degrees.
        Vector2 axis = new Vector2(Vertical, Horizontal);
        Vector3 carplayer = new Vector3(PlayerPosX, PlayerPosY, PlayerPosZ);
        MainCamera.camera.transform.RotateAround(carplayer, axis, RotateSpeed);
    }
}
