/*
 * Turns on the assigned Animator when an object named "head" enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class triggerUper : MonoBehaviour {
	public Animator anim;

	public void Start () {
		
	}

	public void OnTriggerEnter(Collider hit)
	{
		
		if(hit.gameObject.name=="head")
			anim.enabled=true;
	}
}
