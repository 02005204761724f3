/*
 * Drives one wolf that walks toward the player, stops to roar, then chases and bites. All wolves
 * share one static countdown, Timer, and its value picks the phase. Awake caches the NavMeshAgent
 * and the transform and finds the player by name, and Start needs that player for its animation
 * setup. Update plays the howl and bite sounds. LateUpdate counts Timer down and steers the agent
 * at the player, and only when a ray toward the player hits something does it choose a clip by
 * Timer and distance. Bites lower GameController1.MAX_HEALTH, and FreezeAll runs later through
 * Invoke.
 */
using System;
using UnityEngine;

[Serializable]
public class WolfAI1 : MonoBehaviour {
	
	
	// _________________ Class Level Members Defined _________________
	public GameObject Cam1;
	public GameObject Cam2;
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
	/// <summary>
	/// Start sets this to 2, and OnGUI refreshes its readout while it is above zero.
	/// </summary>
	[NonSerialized]
	public static float myTimer;
	/// <summary>
	/// Timer sets the phases: above 4.5 walk, 4.5 to 2.5 roar, 2.5 to 1 walk, and 1 or below chase
	/// and attack. Each Start sets Timer back to 5, so a wolf that starts later restarts the cycle
	/// for every wolf at once.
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
	/// The field is static, so each wolf writes its own distance here in LateUpdate and reads it
	/// back in the same call; other code sees whichever wolf wrote last.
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
	public AudioClip wolfHowl;
	public bool startHowlSound;
	public bool isPlayStandBiteSound;
	public AudioClip standBiteSound;
	// The game time from which the next bite takes health.
	float biteTime;
	
	
	
	// For Initialization
	public WolfAI1() {
		// These are defaults only, because Unity applies any serialized inspector values after the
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
		// Both sound latches start open, so the first howl and the first standBite each make a
		// sound.
		this.startHowlSound = true;
		this.isPlayStandBiteSound = true;
		WolfAI1.myTimer = 2;
		WolfAI1.Timer = 5;
		WolfAI1.TimerC1 = 0.5f;
		WolfAI1.ishitSound = true;
		// In legacy animation a higher layer takes precedence when clips blend. So attackAnim1 on
		// 11 and idleNormal on 15 win over moveAnim, which Update puts on layer 10 every frame.
		this.animation[this.attackAnim1.name].layer = 11;
		this.animation["idleNormal"].layer = 15;
		this.animation[this.RoarAnim3.name].speed = 0.1f;
		this.animation[this.runAnim.name].speed = 1.25f;
		this.animation[this.moveAnim.name].wrapMode = WrapMode.Loop;
		this.animation.Play(this.moveAnim.name, PlayMode.StopAll);
		// This relies on Awake having already found Player. Layer 70 lets the player's dismount
		// clip override the player's other clips.
		this.Player.animation["archerHorseGetOff"].layer = 70;
	}
	
	public virtual void Awake() {
		this.My_NMA = (NavMeshAgent)this.GetComponent(typeof(NavMeshAgent));
		this.MyTransform = this.transform;
		// This replaces any Player set in the inspector. With no object named ArcherPlayer, Player
		// is null and Start and LateUpdate throw.
		this.Player = UnityEngine.GameObject.Find("ArcherPlayer");
	}
	
	/// <summary>
	/// Invoke calls this 0.7 s after a bite sound, reopening the latch so standBite sounds at most
	/// every 0.7 s.
	/// </summary>
	public virtual void isPlayStandBiteSoundTrue() {
		this.isPlayStandBiteSound = true;
	}
	
	public virtual void Update() {
		// Nothing in this class sets the latch true again after Start, so the howl sounds once per
		// Start.
		if (this.gameObject.animation.IsPlaying("howl") && this.startHowlSound) {
			this.startHowlSound = false;
			MonoBehaviour.print("playing");
			// Sound plays only when the stored preference is exactly the string True. A missing
			// key reads as empty and stays silent.
			if (PlayerPrefs.GetString("SoundOn") == "True") {
				this.audio.PlayOneShot(this.wolfHowl, 2);
			}
		}
		// Nothing plays while death is playing, so a dying wolf makes no bite sound.
		if (this.gameObject.animation.IsPlaying("standBite") && this.isPlayStandBiteSound && !this.gameObject.animation.IsPlaying("death")) {
			if (PlayerPrefs.GetString("SoundOn") == "True") {
				this.audio.PlayOneShot(this.standBiteSound, 2);
			}
			this.isPlayStandBiteSound = false;
			this.Invoke("isPlayStandBiteSoundTrue", 0.7f);
		}
		// Random.Range with int bounds excludes the upper one, giving 0, 1 or 2.
		WolfAI1.forRandomAttack = UnityEngine.Random.Range(0, 3);
		this.animation[this.moveAnim.name].layer = 10;
		this.My_NMA.updatePosition = true;
		this.My_NMA.updateRotation = true;
	}
	
	public virtual void LateUpdate() {
		// The timer is static, so only the first wolf to get here in a frame counts it down, and
		// it runs at the same rate however many wolves there are.
		if (WolfAI1.timerTime != Time.time) WolfAI1.Timer -= Time.deltaTime;
		WolfAI1.timerTime = Time.time;
		// Position and direction are read once per call and used for steering, the ray and the
		// facing below.
		this.PlayerPosition = this.Player.transform.position;
		this.PlayerDirection = this.PlayerPosition - this.MyTransform.position;
		WolfAI1.PlayerDistance = Vector3.Distance(this.PlayerPosition, this.MyTransform.position);
		// The destination is the player every frame; the roar window below can still stop the
		// agent for that frame.
		this.My_NMA.SetDestination(this.PlayerPosition);
		// Walks again once the roar window below no longer stops it.
		this.My_NMA.Resume();
		this.PlayerAngle = Vector3.Angle(this.PlayerDirection, this.MyTransform.forward);
		this.MyRay = new Ray(this.MyTransform.position, this.PlayerDirection.normalized);
		// Every clip choice below needs the ray from the wolf toward the player to hit some
		// collider, at any range. With no hit the wolf keeps steering, but its clip is left as it
		// was.
		if (Physics.Raycast(this.MyRay, out this.MyHit)) {
			UnityEngine.Debug.DrawRay(this.transform.position, this.MyHit.point - this.transform.position);
			MonoBehaviour.print(this.rigidbody.constraints);
			// The first half second after Start, while Timer is above 4.5, the wolf just walks.
			if (!(WolfAI1.Timer <= 4.5f)) {
				this.animation.CrossFade(this.moveAnim.name, 0.2f, PlayMode.StopAll);
			}
			if (WolfAI1.Timer <= 4.5f && WolfAI1.Timer >= 2.5f) {
					this.My_NMA.Stop();
					// Each frame of the roar window queues another FreezeAll 0.3 s ahead, and
					// every one sets the same constraints.
					this.Invoke("FreezeAll", 0.3f);
					this.animation.CrossFade(this.RoarAnim3.name, 0.2f, PlayMode.StopAll);
			}
			else if (WolfAI1.Timer < 2.5f && WolfAI1.Timer >= 2) {
				this.animation.CrossFade(this.moveAnim.name, 0.2f, PlayMode.StopAll);
			}
			else if (WolfAI1.Timer < 2 && WolfAI1.Timer >= 1) {
				this.animation.CrossFade(this.moveAnim.name, 0.2f, PlayMode.StopAll);
			}
			else if (WolfAI1.Timer <= 1) {
				// All clips stop while health is negative, though the branches below can start a
				// clip again in the same call.
				if(GameController1.MAX_HEALTH < 0){
				this.animation.Stop();
				}
				MonoBehaviour.print("inside timer <= 1");
				// The distance bands are: over 56 nothing new, above 7 to 56 walk, above 2.8 to 7
				// run-bite, and 2.8 or less attack. The first test stands apart, so a distance of
				// exactly 7 falls only in the run-bite band.
				if (WolfAI1.PlayerDistance > 7 && WolfAI1.PlayerDistance <= 56) {
					MonoBehaviour.print("calling again or not??");
					this.My_NMA.SetDestination(this.PlayerPosition);
					this.animation.Play(this.moveAnim.name, PlayMode.StopAll);
				}
				if (WolfAI1.PlayerDistance <= 7 && WolfAI1.PlayerDistance > 2.8f) {
					this.animation.CrossFade(this.runBiteAnim.name, 0.2f, PlayMode.StopAll);
				}
				else if (WolfAI1.PlayerDistance <= 2.8f) {
					// Health drops by 10 a bite while standBite is playing inside 2.8 units: at
					// most once every 0.7 s, the pace of the bite sound, whatever the frame rate.
					if(GameController1.MAX_HEALTH > 0){
					if(this.animation.IsPlaying("standBite") && Time.time >= this.biteTime){
						GameController1.MAX_HEALTH = GameController1.MAX_HEALTH - 10;
						this.biteTime = Time.time + 0.7f;
					}
					}
					this.My_NMA.SetDestination(this.PlayerPosition);
					MonoBehaviour.print("Attack Mode");
					// Each frame turns a share of the remaining angle: with RotationSpeed 10 and a
					// 0.02 s frame that is 20 percent. The next line keeps only yaw, so the wolf
					// stays upright.
					this.MyTransform.rotation = Quaternion.Slerp(this.MyTransform.rotation, Quaternion.LookRotation(this.PlayerPosition - this.MyTransform.position), Time.deltaTime * this.RotationSpeed);
					this.MyTransform.eulerAngles = new Vector3(0, this.MyTransform.eulerAngles.y, 0);
					// Only the object named STANDARD_WOLFCopy freezes its rigidbody while
					// attacking.
					if(this.gameObject.name == "STANDARD_WOLFCopy")
						this.Invoke("FreezeAll", 0.3f);
					
					// With health at or below zero, the bite clip stops and the wolf idles.
					if(GameController1.MAX_HEALTH <= 0){
						this.animation.Stop("standBite");
						this.animation.CrossFade("idleNormal", 0.2f, PlayMode.StopAll);
						
					}
					else if(!this.animation.IsPlaying(this.attackAnim2.name) && !this.animation.IsPlaying(this.attackAnim3.name) && !this.animation.IsPlaying("getHit")){
						// attackAnim1 starts only when attackAnim2, attackAnim3 and getHit are not
						// playing, so those clips are not cut off. It also needs the player not
						// dead and health left; otherwise the wolf idles.
						MonoBehaviour.print("idhar");
										if(!collision_player_new1.isDeath && GameController1.MAX_HEALTH > 0){
										MonoBehaviour.print("attackAnim1");
										this.animation.CrossFade(this.attackAnim1.name, 0.2f, PlayMode.StopAll);
										}
										else
											this.animation.CrossFade("idleNormal", 0.2f, PlayMode.StopAll);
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
	
	/// <summary>
	/// Freezing all constraints stops every physics-driven move and turn of the rigidbody. The
	/// delayed Invoke calls above land here.
	/// </summary>
	public virtual void FreezeAll() {
		this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		MonoBehaviour.print("Hello");
	}
	
	/// <summary>
	/// Timer is split into minutes, whole seconds and hundredths. For example, 3.25 gives 0, 3 and
	/// 325 % 100 = 25, formatted as "00:03:25".
	/// </summary>
	public virtual void OnGUI() {
		if(WolfAI1.myTimer > 0){
		this.minutes = ((int)(WolfAI1.Timer / 60));
		this.seconds = ((int)(WolfAI1.Timer % 60));
		this.fraction = (((int)((WolfAI1.Timer * 100))) % 100);
		}
		this.textTime = string.Format("{0:00}:{1:00}:{2:00}", this.minutes, this.seconds, this.fraction);
	}
	
}
