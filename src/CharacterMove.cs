/*
 * Each frame while N is held, drives the attached ThirdPersonCharacter from the Cube's position.
 */
using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;
using UnitySampleAssets.Characters.ThirdPerson;

public class CharacterMove : MonoBehaviour
{
	public GameObject Cube;
	public ThirdPersonCharacter Character { get; private set; }
	
	void Start()
	{
		Character = GetComponent<ThirdPersonCharacter> ();
	}
	
	
	void Update()
	{
		Vector3 CubePos = Cube.transform.position;
		
		if(Input.GetKey(KeyCode.N))
		{
			// The move vector is the cube position times 100, so a cube at (1,0,2) gives
			// (100,0,200); the last argument is (-1,0,-2).
			Character.Move (CubePos * 100, false, false, -CubePos);
			
			
		}
		
	}
	
}
