/*
 * Handles hits on a melee enemy from the player's sword or right hand, counted only while the
 * player plays swordStrike1 or swordStrike2. An enemy named "SimpleWarrior " dies on one sword hit
 * for 100 points; "ShieldSimpleWarrior " starts at 30 health and dies on the first sword hit after
 * reaching zero, for 150 points. Once isDeath is set, Update disables the collider, fades to the
 * death clip and turns on the audio object every frame until the object is destroyed 1.3 s later.
 */
using UnityEngine;
using System;

[Serializable]
public class CollisionDetectionOnEnemy_L3 : MonoBehaviour
{
	[NonSerialized]
	public static bool isHit;
	public AnimationClip deathAnimation;
	public AnimationClip deathAnimation1;
	public AnimationClip getHit;
	public AudioClip swordHitSound;
	public AudioClip dieSound;
	[NonSerialized]
	public static int coinCount;
	private bool isDeath = false;
	[NonSerialized]
	public static bool isGameOver;
	public GameObject player;
	private int forRandomDeath = 1;
	public GameObject blood;
	public GameObject bloodPosition;
	public GameObject audioObj;
	private int enemyHealth;

	public void Start ()
	{
		isHit = false;
		isDeath = false;
		enemyHealth = 30;
		// The hit reaction plays at a fifth of normal speed on layer 46.
		animation [getHit.name].layer = 46;
		animation [getHit.name].speed = 0.2f;
	}

	public void Update ()
	{
		// The player is looked up every frame; OnCollisionEnter reads its animation, so an
		// "ArcherPlayer" object must exist.
		player = GameObject.Find ("ArcherPlayer");
		forRandomDeath = UnityEngine.Random.Range (0, 2);
		if (isDeath) {
			gameObject.collider.enabled = false;
			animation.CrossFade (deathAnimation.name, 0.3f, PlayMode.StopAll);
			audioObj.SetActive (true);
			Invoke ("stopAudio", 1);
		}
	}

	public void stopAudio ()
	{
		audioObj.SetActive (false);
	}

	public void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.name == "shortSword") {
			if (player.animation.IsPlaying ("swordStrike1") || player.animation.IsPlaying ("swordStrike2")) {
				// Both name checks include a trailing space and must match the scene names
				// exactly.
				if (gameObject.name == "SimpleWarrior ") {
					if (PlayerPrefs.GetString ("SoundOn") == "True") {
						audio.PlayOneShot (swordHitSound);
					}
					Instantiate (blood, bloodPosition.transform.position, Quaternion.identity);
					isDeath = true;
					ScoreManipulation.gameScore += 100;
					Destroy (gameObject, 1.3f);
				} else if (gameObject.name == "ShieldSimpleWarrior ") {
					// Sword hits take 10 while health is above zero: 30, 20, 10, 0, and the fourth
					// hit kills. Mixed with hand hits it can go negative, e.g. 25, 15, 5, then
					// minus 5.
					if (enemyHealth > 0) {
						animation.Play ("getHit");
						enemyHealth -= 10;
						Instantiate (blood, bloodPosition.transform.position, Quaternion.identity);
					} else if (enemyHealth <= 0) {
						isDeath = true;
						ScoreManipulation.gameScore += 150;
						Destroy (gameObject, 1.3f);
					}
				}
			}
		}

		// Hand hits only play the hit clip and take 5 health; they never kill or score.
		if (other.gameObject.name == "Bip01 R Hand") {
			if (player.animation.IsPlaying ("swordStrike1") || player.animation.IsPlaying ("swordStrike2")) {
				if (gameObject.name == "SimpleWarrior ") {
					animation.Play ("getHit");
					if (enemyHealth > 0) {
						enemyHealth -= 5;
					}
				} else if (gameObject.name == "ShieldSimpleWarrior ") {
					animation.Play ("getHit");
					if (enemyHealth > 0) {
						enemyHealth -= 5;
					}
				}
			}
		}
	}
}
