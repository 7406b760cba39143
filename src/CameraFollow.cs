using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	//Attach this script as a parent to the game camera.
	//This script will keep the camera within a designated x and y range and follow the target transform.
	
	public Transform target;
	//Cap values define the boundaries that the camera cannot see past, so it locks to create a smooth edge.
	public float xMax;
	public float yMax;
	public float xMin;
	public float yMin;

	private Vector3 velocity = Vector3.zero; //Initiate the velocity at 0
	public float smoothTime = 0.15f; //This is how soon the camera will reach the position of the target.
	
	void FixedUpdate () //Changed update to fixed update for smoother movements
	{
		//Track transform of the target (the player).
		Vector3 desiredPosition = target.position;
		
		//X within definded limits, Y within defined limits, retain the current distance on the Z axis.
		desiredPosition.x = Mathf.Clamp (target.position.x, xMin, xMax);
		desiredPosition.y = Mathf.Clamp (target.position.y, yMin, yMax);
		// Keeping the camera's own z preserves its distance from the scene instead of moving it
		// onto the target's plane.
		desiredPosition.z = transform.position.z;
		
		//Basic process to make the camera move in relation to the target with a smooth delay.
		transform.position = Vector3.SmoothDamp (transform.position, desiredPosition, ref velocity, smoothTime);
	}
}
