/*
 * Loops a mount-up animation sequence on a horse and rider, driven by a shared countdown timer
 * that is reset every 7 seconds.
 */
using UnityEngine;

[System.Serializable]
public class HorseMountCycle : MonoBehaviour {
	public GameObject horse;
	public GameObject player;
	/// <summary>
	/// Static, so all instances share one countdown.
	/// </summary>
	public static float myTimer;
	private string textTime;
	private int minutes;
	private int seconds;
	private int fraction;

	public void Start () {
		minutes = 0; seconds = 0; fraction = 0;
		// The first pass starts at 4, so the get-on clips play for about 1 s before the two-legs
		// band.
		myTimer = 4;

		Invoke("setTimer", 7);
	}

	public void Update () {
		myTimer -= Time.deltaTime;

		if (myTimer > 3) {
			horse.animation.Play("horseGetOn", PlayMode.StopAll);
			player.animation.CrossFade("archerHorseGetOn", 0.5f, PlayMode.StopAll);
		}
		// At exactly 3 or 1, no branch matches, so the current clips carry on for that frame.
		if (myTimer > 1 && myTimer < 3) {
			player.animation.CrossFade("archerHorseTwoLegs", 0.5f, PlayMode.StopAll);
			horse.animation.Play("horseTwoLegs", PlayMode.StopAll);
		}
		if (myTimer < 1) {
			player.animation.CrossFade("idleHorse", 0.5f, PlayMode.StopAll);
			horse.animation.Play("horseIdle", PlayMode.StopAll);
		}
	}

	public void setTimer () {
		minutes = 0; seconds = 0; fraction = 0;
		// Resetting to 3 skips the get-on band. Each later 7 s cycle has about 2 s of two-legs,
		// then idle.
		myTimer = 3;
		Invoke("setTimer", 7);
	}
}
