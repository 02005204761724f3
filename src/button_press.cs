/*
 * Moves the object along its own axes while arrow keys are held: up and down along z, right and
 * left along x. Each step is 0.2 units a frame, so speed follows the frame rate, and opposite keys
 * cancel out.
 */
using System;
using UnityEngine;

[Serializable]
public class button_press : MonoBehaviour {
	
	
	// _________________ Class Level Members Defined _________________
	
	
	// _________________ User Defined Methods _________________
	
	
	
	// For Initialization
	public button_press() {
	}
	
	
	// _________________ Implemented Implicitly _________________
	public virtual void Start() {
	}
	
	public virtual void Update() {
		if (Input.GetKey("up")) {
			this.transform.Translate(0, 0, 0.2f, Space.Self);
		}
		if (Input.GetKey("down")) {
			this.transform.Translate(0, 0, -0.2f, Space.Self);
		}
		if (Input.GetKey("right")) {
			this.transform.Translate(0.2f, 0, 0, Space.Self);
		}
		if (Input.GetKey("left")) {
			this.transform.Translate(-0.2f, 0, 0, Space.Self);
		}
	}
	
}
