/*
 * Starts the saddle's walk loop once, playing the assigned clip by name.
 */
using UnityEngine;

[System.Serializable]
public class SaddleWalk : MonoBehaviour {
	public AnimationClip horsewalkanimation;
	public GameObject horsesaddle;

	public void Start () {
		horsesaddle.animation.Play(horsewalkanimation.name);
	}

	public void Update () {
	}
}
