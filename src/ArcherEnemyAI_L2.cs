/*
 * Drives an archer enemy that, once the player is within the activation distance, walks toward the
 * player until within attackDist, then stops, faces the player and loops an attack animation that
 * spawns an arrow prefab late in each cycle. Update picks a frozen, walking or attacking state
 * from two distance checks and from whether fall or hit clips are playing on the child model.
 * Attack limits shots with the fireBow flag, which fireBowTrue sets again 1.5 seconds after each
 * shot. Start must run first, since it caches the player transform and base speed and sets the
 * clip wrap modes and layers.
 */
using UnityEngine;
using System;

[Serializable]
public class ArcherEnemyAI_L2 : MonoBehaviour
{
	public float attackDist = 5f;
	public Transform player;
	public AnimationClip moveAnim;
	public AnimationClip attackAnim1;
	public AnimationClip attackAnim2;
	public AnimationClip attackAnim3;
	public AnimationClip idleAnim;
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public AudioClip playerHit1;
	public AudioClip playerHit2;
	public Transform model;
	private Transform _me;
	public Transform enemyForDist;
	public Transform playerForDist;
	/// <summary>
	/// Keeps the inspector walking speed so walking can restore it after the attack branch sets
	/// localSpeed to zero.
	/// </summary>
	private float tempspeed;
	public int enemyActivationDistance = 30;
	public float localSpeed = 5;
	private bool isZombieHit;
	private bool isZombieRun;
	[NonSerialized]
	public static bool isZombieHitPlayer;
	public bool isDrawBloodTexture;
	public Texture bloodTexture;
	private float time;
	private float alpha;
	private bool isShooting = true;
	private int currentArrow;
	private Vector3[] arrowsQuiverPosition;
	private Vector3[] arrowsQuiverRotation;
	public Transform[] arrows;
	public Transform quiver;
	private bool arrowGrabbed;
	public Vector3 tempArrowPos;
	public Vector3 tempArrowRot;
	public Transform rightHand;
	public stickTo_L2 stickToScript;
	public GameObject findStickToScript;
	public GameObject arrowEnemy;
	public GameObject arrowEnemyPrefab;
	public GameObject arrowEnemyhand;
	public GameObject mycamera;
	public GameObject fireButton;
	public GameObject mainCamera;
	public bool fireBow;
	private float damage = 0.5f;

	public void Start ()
	{
		if (mycamera) {
			Invoke ("EnemyCamera", 3);
			// The enemy camera turns on at 3 seconds and CameraChange restores the main camera and
			// fire button at 11, so the enemy view lasts 8 seconds.
			Invoke ("CameraChange", 11);
		}
		fireBow = true;
		// The hand arrow stays hidden until Attack shows it during the draw.
		arrowEnemyhand.renderer.enabled = false;
		// A scene object named "Player" must exist, or reading its transform throws.
		player = GameObject.Find ("Player").transform;
		tempspeed = localSpeed;
		if (!_me) {
			_me = transform;
		}
		// The attack clips loop so the attack repeats while the player stays in range; idle plays
		// once.
		model.animation [moveAnim.name].wrapMode = WrapMode.Loop; 
		model.animation [attackAnim1.name].wrapMode = WrapMode.Loop;
		model.animation [attackAnim2.name].wrapMode = WrapMode.Loop;
		model.animation [attackAnim3.name].wrapMode = WrapMode.Loop;
		model.animation [idleAnim.name].wrapMode = WrapMode.Once;
		bloodTexture = (Texture)Resources.Load ("damage", typeof(Texture));

		arrowsQuiverPosition = new Vector3[arrows.Length];
		arrowsQuiverRotation = new Vector3[arrows.Length];
		// Each arrow's local pose is recorded; the layer settings are rewritten on every pass with
		// the same values, and are skipped when arrows is empty, although Attack still sets layer
		// 100.
		for (int i = 0; i < arrows.Length; i++) {
			arrowsQuiverPosition [i] = arrows [i].localPosition;
			arrowsQuiverRotation [i] = arrows [i].localRotation.eulerAngles;
			model.animation [attackAnim1.name].layer = 100;
			model.animation [attackAnim2.name].layer = 101;
			model.animation [attackAnim3.name].layer = 102;
		}
	}

	public void Update ()
	{
		// At zero or below, the player is treated as dead: the enemy drops its attack and idles,
		// whatever the distance.
		if (GameController_L2.MAX_HEALTH <= 0) {
			model.animation.Stop (attackAnim1.name);				
			model.animation.Play (idleAnim.name);
		} else {
			// Activation uses playerForDist and enemyForDist, while the attack range below uses
			// _me and player.
			if (Vector3.Distance (playerForDist.position, enemyForDist.position) <= enemyActivationDistance) {
				// While a fall clip plays on the child model, the body is frozen and the enemy
				// neither walks nor attacks.
				if (transform.FindChild ("pf_viking_warrior_with_red_shield/Model").transform.animation.IsPlaying ("fallBack") || transform.FindChild ("pf_viking_warrior_with_red_shield/Model").transform.animation.IsPlaying ("fallToFace")) {
					rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				}
				// move
				else if (Vector3.Distance (_me.position, player.position) > attackDist) {
					// Leaving range mid-attack hides the hand arrow unless the attack clip is
					// already past 95%.
					if (model.animation [attackAnim1.name].normalizedTime <= 0.95f) {
						arrowEnemyhand.renderer.enabled = false;
					}
					
					// A hit1 reaction also blocks walking until it ends.
					if (!transform.FindChild ("pf_viking_warrior_with_red_shield/Model").transform.animation.IsPlaying ("hit1") && !transform.FindChild ("pf_viking_warrior_with_red_shield/Model").transform.animation.IsPlaying ("fallBack") && !transform.FindChild ("pf_viking_warrior_with_red_shield/Model").transform.animation.IsPlaying ("fallToFace")) {
						model.animation.Stop (attackAnim1.name);
						localSpeed = tempspeed;
						isZombieHitPlayer = false;
						// Slerp by deltaTime times 9 turns part of the way toward the player each
						// frame; the next line strips pitch and roll so only yaw remains.
						_me.rotation = Quaternion.Slerp (_me.rotation, 
                                                Quaternion.LookRotation (player.position - _me.position), 
                                                Time.deltaTime * 9.0f);
						_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
						// localSpeed is in units per second along local z; with 5 and a 0.02 s
						// frame the body moves 0.1 units.
						Vector3 forward = _me.TransformDirection (0, 0, localSpeed);
						// The far and attack branches freeze the body; walking releases it again.
						rigidbody.constraints = RigidbodyConstraints.None;
						rigidbody.MovePosition (new Vector3 (rigidbody.position.x, 
                                                                rigidbody.position.y, 
                                                                rigidbody.position.z) + 
                                                               (forward) * 
                                                               Time.deltaTime);
						
						model.animation.Play (moveAnim.name); // play the walk anim
						// isZombieRun lets ZombieRun be queued once per walking phase; Attack
						// clears it so the next walk queues it again.
						if (!isZombieRun) {
							isZombieRun = true;
							Invoke ("ZombieRun", 0.5f);
						}
					}				
				}
				else if (Vector3.Distance (_me.position, player.position) <= attackDist) {
					localSpeed = 0f;
					Attack ();
					rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				} else {
					model.animation [attackAnim1.name].layer = 100;
					localSpeed = tempspeed;
				}
			} else {
				// Beyond the activation distance the enemy stays frozen in place.
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			}
		}
	}
	
	public void Attack ()
	{
		// This runs before the early return, so the hand arrow shows for the first 87% of each
		// cycle and hides near the release point even during hit or fall clips.
		if (model.animation [attackAnim1.name].normalizedTime >= 0.87f) {
			arrowEnemyhand.renderer.enabled = false;
		} else {
			arrowEnemyhand.renderer.enabled = true;
		}
		if (model.animation.IsPlaying ("fallBack") || model.animation.IsPlaying ("fallToFace") || model.animation.IsPlaying ("hit1")) 
			return;
		model.animation.Play (attackAnim1.name);
		model.animation [attackAnim1.name].layer = 100;

		// The arrow spawns once the clip passes 0.872222; clearing fireBow stops more spawns in
		// the same cycle's tail until fireBowTrue runs 1.5 s later.
		if (model.animation [attackAnim1.name].normalizedTime > 0.872222f && fireBow) {
			GameObject newArrow = (GameObject)Instantiate (arrowEnemyPrefab, arrowEnemy.transform.position, arrowEnemy.transform.rotation);			
			fireBow = false;
			Invoke("fireBowTrue",1.5f);
		}
		// Rewinding past 0.98 keeps normalizedTime below 1, so the 0.87 and 0.872222 checks see
		// every cycle afresh.
		if (model.animation [attackAnim1.name].normalizedTime > 0.98f) {
			model.animation [attackAnim1.name].normalizedTime = 0;
		}
		_me.rotation = Quaternion.Slerp (_me.rotation, 
            Quaternion.LookRotation (player.position - _me.position), 
            Time.deltaTime * 9.0f);
		_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
		
		isZombieRun = false;
	}
	
	public void ZombieHitPlayer ()
	{
		// The integer Range excludes its upper bound, so it yields 0 or 1 and each attack sound
		// has an even chance, at twice normal volume.
		int randomSound = UnityEngine.Random.Range (0, 2);
		if (randomSound == 0) {
			audio.PlayOneShot (zombieAttack1, 2);
		} else {
			audio.PlayOneShot (zombieAttack2, 2);
		}
		isZombieHit = false;
	}
	
	public void ZombieRun ()
	{
	}
		
	public void PlayerHit ()
	{
		audio.PlayOneShot (playerHit1, 2);
	}
		
	public void ForDrawingBloodTexture ()
	{
		isDrawBloodTexture = false;
	}

	public void EnemyCamera ()
	{
		if (mycamera) {
			mycamera.SetActive (true);
			fireButton.SetActive (false);
			mainCamera.SetActive (false);
		}
	}

	public void CameraChange ()
	{
		mycamera.SetActive (false);
		fireButton.SetActive (true);
		mainCamera.SetActive (true);
	}

	/// <summary>
	/// Runs 1.5 s after each shot to allow the next one.
	/// </summary>
	public void fireBowTrue ()
	{
		fireBow = true;
	}
}
