/*
 * Moves an enemy arrow and applies its damage to the player. While setSpeed is false, Update
 * pushes it along its negative local x axis every frame, and its collider only turns on half a
 * second after Start. When it hits an object named "Third Person Control" or "ArcherPlayer", it
 * hides itself, spawns blood at the player, takes 170 from the shared health, flags player death
 * at zero or below, and destroys itself 2 s later.
 */
using UnityEngine;
using System;

[Serializable]
public class EnemyProjectile_L2 : MonoBehaviour
{
	private Vector3 velocity;
	private bool disabled = true;
	private bool setSpeed;
	private float life = 5f;
	private float shootTime;
	private bool goBackToQuiver;
	private Vector3 quiverLocalPosition;
	private Vector3 quiverLocalRotation;
	private Transform quiver;
	private bool forOnce1;
	private bool forOnce2;
	private float directionSetting;
	public GameObject arrowPrefab;
	public bool arrowIns = true;
	public GameObject archerRagdoll;
	public GameObject bloodPrefab;
	public AudioClip arrowHitPlayer;
	public AudioClip playerDeath;
	public GameObject archer;
	[NonSerialized]
	public static bool playerHit;

	public void Start ()
	{
		Invoke ("colliderOn", 0.5f);
		gameObject.renderer.enabled = true;
		rigidbody.isKinematic = false;
		quiverLocalPosition = transform.localPosition;
		quiverLocalRotation = transform.localRotation.eulerAngles;
		quiver = transform.parent;
		forOnce1 = true;
		forOnce2 = true;
		playerHit = false;
	}

	public void Update ()
	{
		if (!setSpeed) {
			// Velocity follows the arrow's current facing; at 27 units per second a 0.02 s frame
			// moves it 0.54 units.
			velocity = transform.right * -27;
			transform.position += velocity * Time.deltaTime;
		}
	}

	public void OnCollisionEnter (Collision other)
	{
		print (other.gameObject.name);
		if (other.gameObject.name == "Third Person Control" || other.gameObject.name == "ArcherPlayer") {
			// The collider goes off first so one arrow can damage the player only once.
			gameObject.collider.enabled = false;
			print ("arrowHit");
			if (GameController_L2.MAX_HEALTH > 0 && PlayerPrefs.GetString ("SoundOn") == "True") {
				audio.PlayOneShot (arrowHitPlayer, 0.5f);
			}

			GameObject blood = null;
			gameObject.renderer.enabled = false;
			// When enableHorse is true, blood spawns 2.1 units above the player instead of 1, and
			// playerHit is not raised.
			if (!FireButton_L2.enableHorse) {
				blood = (GameObject)Instantiate (bloodPrefab, GameObject.Find ("ArcherPlayer").transform.position + new Vector3 (0, 1, 0), GameObject.Find ("ArcherPlayer").transform.rotation);
				playerHit = true;
				Invoke ("playerHitFalse", 0.9f);
			} else {
				blood = (GameObject)Instantiate (bloodPrefab, GameObject.Find ("ArcherPlayer").transform.position + new Vector3 (0, 2.1f, 0), GameObject.Find ("ArcherPlayer").transform.rotation);
			}
			// Every arrow takes 170; from 340 health, two arrows reach 0 and set playerDeath.
			GameController_L2.MAX_HEALTH -= 170;
			if (GameController_L2.MAX_HEALTH <= 0) {
				GameController_L2.playerDeath = true;
				if (PlayerPrefs.GetString ("SoundOn") == "True") {
					audio.PlayOneShot (playerDeath, 0.5f);
				}
			}

			// The object stays for 2 s, hidden and without a collider, while its AudioSource
			// plays.
			Destroy (gameObject, 2f);
		}
	}

	public void playerHitFalse ()
	{
		playerHit = false;
	}

	public void colliderOn ()
	{
		gameObject.collider.enabled = true;
	}
}
