using System;
using UnityEngine;

[Serializable]
public class Translate1 : MonoBehaviour {
	
	
	// _________________ Class Level Members Defined _________________
	public float speed;
	

	
	
	// _________________ User Defined Methods _________________
	
	
	
	// For Initialization
	public Translate1() {
	}
	
	
	// _________________ Implemented Implicitly _________________
	public virtual void Start() {
	}
	
	/// <summary>
	/// The speed is added each frame with no deltaTime, so the rate depends on frame rate. For
	/// example, 0.1 at 60 fps moves the object 6 units a second.
	/// </summary>
	public virtual void Update() {
		// The move is along local Y, because Translate defaults to Space.Self.
		this.transform.Translate(0, speed, 0);
	}
	
}
