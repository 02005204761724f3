/*
 * Logs the name of every collision and trigger this object enters.
 */
using UnityEngine;

[System.Serializable]
public class playerCollisionDetection : MonoBehaviour {
	public void OnCollisionEnter (Collision hit) {
		Debug.Log("Collider  " + hit.gameObject.name);
	}

	public void OnTriggerEnter (Collider hit) {
		// Prefixes tell trigger entries from physical collisions.
		Debug.Log("Trigger  " + hit.gameObject.name);
	}
}
