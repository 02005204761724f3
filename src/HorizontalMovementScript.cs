/*
 * Turns the object around the world up axis and pitches cameraPivot from rotateJoystick, in
 * degrees per second; x 0.5 times 50 gives 25.
 */
using UnityEngine;
using System;

[Serializable]
public class HorizontalMovementScript : MonoBehaviour
{
	public Joystick1 moveJoystick;
	public Joystick1 rotateJoystick;
	public Vector2 rotationSpeed = new Vector2 (50, 25);
	private Transform thisTransform;
	public Transform cameraPivot;

	public void Start ()
	{
		thisTransform = transform;
	}

	public void Update ()
	{
		Vector2 temp = rotateJoystick.position;
		temp.x = temp.x * rotationSpeed.x;
		temp.y = temp.y * rotationSpeed.y;
		
		temp *= Time.deltaTime;
		
		thisTransform.Rotate (0, temp.x, 0, Space.World);
		// Pushing the stick upward pitches the pivot by a negative angle.
		cameraPivot.Rotate (-temp.y, 0f, 0);
	}
}
