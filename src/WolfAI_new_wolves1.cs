/*
 * Drives a wolf through the same timer cycle as WolfAI1, but with its own static fields, so these
 * wolves keep a separate clock and distance. Awake caches the agent and the transform and finds
 * the player. Start resets the shared state and the animation setup. Update rolls a random attack
 * number. LateUpdate counts the timer down, steers at the player and picks walk, roar, run-bite or
 * one of three attacks by timer and distance, with no line-of-sight test. OnGUI draws the last
 * distance written and the timer.
 */
using System;
using UnityEngine;

[Serializable]
public class WolfAI_new_wolves1 : MonoBehaviour {
	
	
	// _________________ Class Level Members Defined _________________
	[NonSerialized]
	public static float TimerC1;
	string textTime2;
	int minutes2;
	int seconds2;
	int fraction2;
	public GameObject horse;
	public Transform cameraPivotParent;
	public Transform archer;
	[NonSerialized]
	public static int forRandomAttack = 1;
	[NonSerialized]
	public static bool ishitSound = true;
	[NonSerialized]
	public static float myTimer;
	/// <summary>
	/// The timer phases are: above 4.5 walk, 4.5 to 2.5 roar and stand, 2.5 to 1 walk, and 1 or
	/// below chase and attack. Each Start sets it back to 5, so a wolf that starts later restarts
	/// the cycle for all of them.
	/// </summary>
	[NonSerialized]
	public static float Timer;
	// The game time at which Timer was last counted down.
	[NonSerialized]
	public static float timerTime;
	string textTime;
	int minutes;
	int seconds;
	int fraction;
	public float moveDistance;
	public float RoarDistance;
	public float RunDistance;
	public float AttackDistance;
	public float MoveDistance;
	public float SeeAngle;
	public float AttackAngle;
	public float RotationSpeed;
	NavMeshAgent My_NMA;
	Transform MyTransform;
	public bool audioCheck;
	RaycastHit MyHit;
	Ray MyRay;
	public GameObject Player;
	Vector3 PlayerPosition;
	Vector3 PlayerDirection;
	/// <summary>
	/// Each wolf overwrites this in turn in LateUpdate, and OnGUI shows whichever wolf wrote last
	/// that frame.
	/// </summary>
	[NonSerialized]
	public static float PlayerDistance;
	float PlayerAngle;
	public AnimationClip moveAnim;
	public AnimationClip runAnim;
	public AnimationClip attackAnim1;
	public AnimationClip attackAnim2;
	public AnimationClip attackAnim3;
	public AnimationClip RoarAnim3;
	public AnimationClip runBiteAnim;
	public AnimationClip idleAnim;
	
	
	
	// For Initialization
	public WolfAI_new_wolves1() {
		// These are defaults only, because serialized inspector values are applied after the
		// constructor runs.
		this.moveDistance = 22;
		this.RoarDistance = 9;
		this.RunDistance = 15;
		this.MoveDistance = 18;
		this.SeeAngle = 45;
		this.AttackAngle = 15;
		this.RotationSpeed = 10;
		this.audioCheck = true;
	}
	
	
	// _________________ Implemented Implicitly _________________
	public virtual void Start() {
		WolfAI_new_wolves1.myTimer = 2;
		WolfAI_new_wolves1.Timer = 5;
		WolfAI_new_wolves1.TimerC1 = 0.5f;
		WolfAI_new_wolves1.ishitSound = true;
		// attackAnim1 on layer 11 takes precedence over moveAnim, which Update sets to layer 10
		// every frame.
		this.animation[this.attackAnim1.name].layer = 11;
		this.animation[this.RoarAnim3.name].speed = 0.1f;
		this.animation[this.runAnim.name].speed = 1.25f;
		this.animation[this.moveAnim.name].wrapMode = WrapMode.Loop;
		this.animation.Play(this.moveAnim.name, PlayMode.StopAll);
		// This uses Player, so it depends on Awake having found ArcherPlayer first; a null Player
		// throws here.
		this.Player.animation["archerHorseGetOff"].layer = 70;
	}
	
	public virtual void Awake() {
		this.My_NMA = (NavMeshAgent)this.GetComponent(typeof(NavMeshAgent));
		this.MyTransform = this.transform;
		this.Player = UnityEngine.GameObject.Find("ArcherPlayer");
	}
	
	public virtual void Update() {
		// Int Range excludes its upper bound, so the roll is 0, 1 or 2. The field is static, so
		// each wolf's Update overwrites it, and LateUpdate uses it to choose among the three
		// attacks.
		WolfAI_new_wolves1.forRandomAttack = UnityEngine.Random.Range(0, 3);
		this.animation[this.moveAnim.name].layer = 10;
		this.My_NMA.updatePosition = true;
		this.My_NMA.updateRotation = true;
	}
	
	public virtual void LateUpdate() {
		// Only the first wolf to get here in a frame counts the shared timer down, so it drains
		// once a frame however many wolves there are.
		if (WolfAI_new_wolves1.timerTime != Time.time) WolfAI_new_wolves1.Timer -= Time.deltaTime;
		WolfAI_new_wolves1.timerTime = Time.time;
		this.PlayerPosition = this.Player.transform.position;
		WolfAI_new_wolves1.PlayerDistance = Vector3.Distance(this.PlayerPosition, this.MyTransform.position);
		this.My_NMA.SetDestination(this.PlayerPosition);
		// Walks again once the roar window below no longer stops it.
		this.My_NMA.Resume();
		this.PlayerAngle = Vector3.Angle(this.PlayerDirection, this.MyTransform.forward);
		// The first half second after Start, while the timer is above 4.5, the wolf walks.
		if (!(WolfAI_new_wolves1.Timer <= 4.5f)) {
			MonoBehaviour.print("PlayerDistance =" + WolfAI_new_wolves1.PlayerDistance + " animal starts wali=king");
			this.animation.CrossFade(this.moveAnim.name, 0.2f, PlayMode.StopAll);
		}
		if (WolfAI_new_wolves1.Timer <= 4.5f && WolfAI_new_wolves1.Timer >= 2.5f) {
			// Each frame of the roar window queues another FreezeAll 0.3 s ahead.
			this.My_NMA.Stop();
			this.Invoke("FreezeAll", 0.3f);
			this.animation.CrossFade(this.RoarAnim3.name, 0.2f, PlayMode.StopAll);
		}
		else if (WolfAI_new_wolves1.Timer < 2.5f && WolfAI_new_wolves1.Timer >= 2) {
			this.animation.CrossFade(this.moveAnim.name, 0.2f, PlayMode.StopAll);
		}
		else if (WolfAI_new_wolves1.Timer < 2 && WolfAI_new_wolves1.Timer >= 1) {
			this.animation.CrossFade(this.moveAnim.name, 0.2f, PlayMode.StopAll);
		}
		else if (WolfAI_new_wolves1.Timer <= 1) {
			// The distance bands are: over 56 nothing new, above 7 to 56 walk, above 2.8 to 7
			// run-bite, and 2.8 or less attack. A distance of exactly 7 falls only in the run-bite
			// band.
			if (WolfAI_new_wolves1.PlayerDistance > 7 && WolfAI_new_wolves1.PlayerDistance <= 56) {
				this.My_NMA.SetDestination(this.PlayerPosition);
				this.animation.Play(this.moveAnim.name, PlayMode.StopAll);
			}
			if (WolfAI_new_wolves1.PlayerDistance <= 7 && WolfAI_new_wolves1.PlayerDistance > 2.8f) {
				this.animation.CrossFade(this.runBiteAnim.name, 0.2f, PlayMode.StopAll);
			}
			else if (WolfAI_new_wolves1.PlayerDistance <= 2.8f) {
				this.My_NMA.SetDestination(this.PlayerPosition);
				MonoBehaviour.print("Attack Mode");
				// With RotationSpeed 10 and a 0.02 s frame, each frame turns 20 percent of the
				// remaining angle. The next line keeps only yaw.
				this.MyTransform.rotation = Quaternion.Slerp(this.MyTransform.rotation, Quaternion.LookRotation(this.PlayerPosition - this.MyTransform.position), Time.deltaTime * this.RotationSpeed);
				this.MyTransform.eulerAngles = new Vector3(0, this.MyTransform.eulerAngles.y, 0);
				if(this.gameObject.name == "STANDARD_WOLFCopy")
					this.Invoke("FreezeAll", 0.3f);
				// No attack is chosen while the player's archerHorseGetOff clip plays. The whole
				// if chain below is the body of this if.
				if(!this.Player.animation.IsPlaying("archerHorseGetOff"))
					if (WolfAI_new_wolves1.forRandomAttack == 0) {
						// Each attack starts only if neither of the other attacks nor getHit is
						// playing, so a running clip is not cut off by the number rolled each
						// frame.
						if (!this.animation.IsPlaying(this.attackAnim2.name) && !this.animation.IsPlaying(this.attackAnim3.name) && !this.animation.IsPlaying("getHit")) {
							this.animation.CrossFade(this.attackAnim1.name, 0.2f, PlayMode.StopAll);
						}
					}
					else if (WolfAI_new_wolves1.forRandomAttack == 1) {
						if (!this.animation.IsPlaying(this.attackAnim1.name) && !this.animation.IsPlaying(this.attackAnim3.name) && !this.animation.IsPlaying("getHit")) {
							this.animation.CrossFade(this.attackAnim2.name, 0.2f, PlayMode.StopAll);
						}
					}
					else if (WolfAI_new_wolves1.forRandomAttack == 2) {
						if (!this.animation.IsPlaying(this.attackAnim1.name) && !this.animation.IsPlaying(this.attackAnim2.name) && !this.animation.IsPlaying("getHit")) {
							this.animation.CrossFade(this.attackAnim3.name, 0.2f, PlayMode.StopAll);
						}
					}
			}
		}
	}
	
	public virtual void PlayarcherHorseGetOff() {
		this.Player.animation.Play("archerHorseGetOff", PlayMode.StopAll);
	}
	
	public virtual void DisableHorse() {
		FireButton1.enableHorse = false;
		this.horse.SetActive(false);
	}
	
	public virtual void FreezeAll() {
		this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		MonoBehaviour.print("Hello");
	}
	
	/// <summary>
	/// The distance is drawn near the top left and the timer near the top centre. The rectangles
	/// are fractions of the screen size, so they scale with resolution.
	/// </summary>
	public virtual void OnGUI() {
		GUI.Label(new Rect(Screen.width * 0.125f, Screen.height * 0.05f, Screen.width * 0.3f, Screen.height * 0.3f), "PlayerDistance" + WolfAI_new_wolves1.PlayerDistance);
		if(WolfAI_new_wolves1.Timer > 0){
		// For example, Timer 65.2 gives "01:05:20". Once Timer is spent the last value stays.
		this.minutes = ((int)(WolfAI_new_wolves1.Timer / 60));
		this.seconds = ((int)(WolfAI_new_wolves1.Timer % 60));
		this.fraction = (((int)((WolfAI_new_wolves1.Timer * 100))) % 100);
		}
		this.textTime = string.Format("{0:00}:{1:00}:{2:00}", this.minutes, this.seconds, this.fraction);
		GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.05f, Screen.width * 0.3f, Screen.height * 0.3f), this.textTime);
	}
	
}
