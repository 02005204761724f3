/*
 * Activates a list of enemies one at a time and, after the sixth is cleared, dismounts the player
 * and passes control to nextScript. StartEnemies activates the first enemy 9.5 s after Start. Each
 * frame, Update destroys the current enemy once it is active and no CapsuleCollider is found under
 * it, then moves the index on and activates the next enemy.
 */
using UnityEngine;
using System;

[Serializable]
public class EnemyWaypointsActivation_L2 : MonoBehaviour
{
	public GameObject[] EnemyCollection;
	public int EnemyCollectionActive = 0;
	public PlayerRelativeControl_L2 playerRelativeControlScript;
	public Transform player;
	public GameObject horse;
	public Transform cameraPivotParent;
	public EnemyWaypointsActivation_L2 thisScript;
	public PatrolBehaviorNext_L2 nextScript;
	public AudioClip playerJump;

	public void Start ()
	{
		Invoke ("StartEnemies", 9.5f);
	}

	public void Update ()
	{
		// Clearing index 5 raises the index to 6 and activates EnemyCollection[6], so the array
		// needs at least seven entries.
		if (EnemyCollectionActive < 6) {
			if (EnemyCollection [EnemyCollectionActive].GetComponentsInChildren (typeof(CapsuleCollider)).Length == 0 && EnemyCollection [EnemyCollectionActive].activeSelf) {
				Destroy (EnemyCollection [EnemyCollectionActive]);
				EnemyCollectionActive += 1;	
				EnemyCollection [EnemyCollectionActive].SetActive (true);	
				print (EnemyCollectionActive);					
			}		
		} else {
			//turn off script and anim
			print ("waypoint enemies dead");
			// Movement control is handed back and the player is reparented to cameraPivotParent
			// before the dismount clip plays once.
			playerRelativeControlScript.enabled = false;
			player.parent = cameraPivotParent;
			player.animation ["archerHorseGetOff"].wrapMode = WrapMode.Once;
			player.animation.CrossFade ("archerHorseGetOff", 0.5f, PlayMode.StopAll);
			Invoke ("JumpAudio", 0.5f);
			// The script turns itself off here, so these Invokes are queued once; they still run
			// while it is off.
			Invoke ("DisableScript", 1);
			thisScript.enabled = false;
		}
	}

	public void StartEnemies ()
	{
		EnemyCollection [EnemyCollectionActive].SetActive (true);	
	}

	public void JumpAudio ()
	{
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			audio.PlayOneShot (playerJump, 2);
		}
	}

	/// <summary>
	/// Runs 1 s after the last enemy is cleared: the horse walks, the saddle is hidden and
	/// nextScript takes over.
	/// </summary>
	public void DisableScript ()
	{
		horse.animation.CrossFade ("horseWalk", 0.5f, PlayMode.StopAll);
		GameObject.Find ("horseSaddle/horseSaddle").SetActive (false);
		nextScript.enabled = true;
		thisScript.enabled = false;
	}
}
