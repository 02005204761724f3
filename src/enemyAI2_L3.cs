/*
 * Drives a melee enemy that chases the player with a NavMeshAgent. It plays an attack clip within
 * reach and footsteps while closing in. It reads static flags from PlayerCollision_L3,
 * FireButton_L3 and FireButton1_L3, and publishes its distance to the player through the static
 * PlayerDistance. Awake caches the agent before Start sets the clip layers. Update looks up the
 * player by name every frame before LateUpdate reads it, so an object named "ArcherPlayer" must
 * exist.
 */
using UnityEngine;

[System.Serializable]
public class enemyAI2_L3 : MonoBehaviour {
	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip attackAnim1;
	public AnimationClip idleAnim;
	public AudioClip footStepSound;

	public float AttackDistance;
	private NavMeshAgent My_NMA;
	private Transform MyTransform;
	public GameObject Player;
	public GameObject Horse;

	private Vector3 PlayerPosition;
	private Vector3 PlayerDirection;
	/// <summary>
	/// Static, so with several enemies it holds the distance written by whichever one ran
	/// LateUpdate last.
	/// </summary>
	public static float PlayerDistance;
	private GameObject model3;

	public GameObject enemyCamera;
	public GameObject playerCamera;
	/// <summary>
	/// After selectRandomAttack it holds 0 to 14; only 0 and 1 choose an attack clip.
	/// </summary>
	public int forRandomAttack = 1;
	private bool audioCheck = true;

	public void Start () {
		animation[moveAnim.name].layer = 10;
		animation[moveAnim.name].speed = 0.7f;
		animation[attackAnim.name].layer = 11;
		animation[attackAnim1.name].layer = 12;
		animation[moveAnim.name].wrapMode = WrapMode.Loop;
		animation.Play(moveAnim.name, PlayMode.StopAll);
		// Idle_carry shares layer 12 with attackAnim1 and is the clip shown after the player dies.
		animation["Idle_carry"].layer = 12;
	}

	public void Update () {
		Horse = GameObject.Find("horseSaddle");
		if (PlayerCollision_L3.isDeath) {
			My_NMA.Stop();
			animation.CrossFade("Idle_carry", 0.2f, PlayMode.StopAll);
		}
		Player = GameObject.Find("ArcherPlayer");

		Vector3 fwd = Player.transform.position - transform.position;

		RaycastHit hit;
		// The ray starts 0.2 above the pivot and reaches at most 50 units toward the player.
		if (Physics.Raycast(transform.position + new Vector3(0, 0.2f, 0), fwd, out hit, 50)) {
			Debug.DrawRay(transform.position, fwd, Color.white);
			// Match is exact, trailing space included; a hit moves this enemy 0.05 along world x
			// that frame.
			if (hit.collider.gameObject.name == "SimpleWarrior ") {
				transform.position = new Vector3(transform.position.x + 0.05f, transform.position.y, transform.position.z);
			}
		}

		My_NMA.updatePosition = true;
		My_NMA.updateRotation = true;
		// Overwrites any Inspector value every frame, so reach is always 1.65.
		AttackDistance = 1.65f;
	}

	public void Awake () {
		animation[moveAnim.name].layer = 10;
		animation.Play(moveAnim.name, PlayMode.StopAll);
		My_NMA = GetComponent(typeof(NavMeshAgent)) as NavMeshAgent;
		// Same value as AttackDistance, so the agent stops right at attack reach.
		My_NMA.stoppingDistance = 1.65f;
		MyTransform = transform;
	}

	public void LateUpdate () {
		// Once the player is dead Update has stopped the agent and set the idle clip; no chase or attack.
		if (PlayerCollision_L3.isDeath) return;
		PlayerPosition = Player.transform.position;

		My_NMA.stoppingDistance = 1.65f;
		AttackDistance = 1.65f;

		My_NMA.SetDestination(PlayerPosition);
		// Turn rate 9 × deltaTime; the next line drops pitch and roll so only yaw remains.
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(PlayerPosition - transform.position), Time.deltaTime * 9);
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);

		PlayerDirection = PlayerPosition - MyTransform.position;
		PlayerDistance = Vector3.Distance(PlayerPosition, MyTransform.position);

		//Players interference within attack distance
		if (PlayerDistance <= AttackDistance && PlayerDistance >= 0.8f) {
			audio.mute = true;
			selectRandomAttack();
			// Each frame in reach, there is a 1 in 15 chance of each attack clip starting; the
			// other 13 values change nothing.
			if (forRandomAttack == 1 && !animation.IsPlaying(attackAnim.name))
				animation.CrossFade(attackAnim.name, 0.5f, PlayMode.StopAll);
			else if (forRandomAttack == 0 && !animation.IsPlaying(attackAnim1.name))
			{
				animation.CrossFade(attackAnim1.name, 0.05f, PlayMode.StopAll);
			}
		}
		else if (PlayerDistance > AttackDistance) {
			// While either fire button's enableHorse flag is set, the horse collider is switched
			// off as the enemy approaches.
			if (FireButton_L3.enableHorse || FireButton1_L3.enableHorse)
				Horse.collider.enabled = false;

			animation.CrossFade(moveAnim.name, 0.2f, PlayMode.StopAll);
			// Footsteps play only when the stored string is exactly "True", at most once every 0.7 s
			// (audioCheckTrue re-arms them).
			if (PlayerPrefs.GetString("SoundOn") == "True" && audioCheck) {
				audio.PlayOneShot(footStepSound);
				audioCheck = false;
				Invoke("audioCheckTrue", 0.7f);
			}
		}
	}

	public void selectRandomAttack () {
		// The integer overload excludes the top bound, so values run 0 to 14.
		forRandomAttack = Random.Range(0, 15);
	}

	public void startNavmesh () {
		// Undoes the Stop done on player death and sends the agent after the last known player
		// position.
		My_NMA.Resume();
		animation.CrossFade(moveAnim.name, 0.2f, PlayMode.StopAll);
		My_NMA.SetDestination(PlayerPosition);
		// Gives the view back to the player camera.
		playerCamera.SetActive(true);
		enemyCamera.SetActive(false);
	}

	public void playHit () {
		print("ishit true");
		print("ishit false");
	}

	public void audioCheckTrue () {
		audioCheck = true;
	}
}
