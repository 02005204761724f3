/*
 * Sets up a falling tree: on contact with the player object, an Animator bool is switched on.
 */
using UnityEngine;

[System.Serializable]
public class fallingtree : MonoBehaviour {
	public GameObject tree;
	public Animator animator;

	public void Start () {
		// The legacy clip must exist on the tree's Animation component, or this indexer fails.
		tree.animation["fTreeAnime.2"].layer = 45;
		animator = gameObject.GetComponent(typeof(Animator)) as Animator;
		animator.SetBool("Take 001", false);
	}

	public void Update () {
	}

	public void OnCollisionEnter (Collision other) {
		// Only an object named exactly "Third Person Control" sets the bool.
		if (other.gameObject.name == "Third Person Control")
			animator.SetBool("Take 001", true);
	}
}
