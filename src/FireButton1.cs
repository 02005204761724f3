/*
 * Drives the player's attacks from a fire button on touch devices or the left Control key in the
 * Windows editor, and scales the GUI from a 1280x800 layout. A press clears the static fireAllowed
 * flag and schedules checkHit and FireAllowedTrue through Invoke. While fireAllowed is false,
 * Update enables the right-hand collider and replays the unarmed, sword or bow attack chosen by
 * the static flags enableHorse, noWeaponSelected, swordSelected and bowSelected. AttackWithBow
 * moves the current arrow from the quiver to the hand along the shoot clip's normalized time and
 * fires it late in the clip. Start must run first because it builds the button rectangles,
 * animation layers and stored quiver poses.
 */
using System;
using UnityEngine;

[System.Serializable]

[RequireComponent(typeof(GUITexture))]
public class FireButton1 : MonoBehaviour
{
	int touchCount;
	public Texture2D FireTexture;
	public Texture2D JumpTexture;
	public Texture2D WeaponChangeTexture;
	public Texture2D FireNot;

	/// <summary>
	/// True while the fire button is up; a touch inside rectFire sets it false, and only
	/// FireAllowedTrue sets it back to true.
	/// </summary>
	bool istexFire = true;
	float SW = Screen.width;
	float SH = Screen.height;
	Rect rectFire;

	public AnimationClip shootFrontPlayerAnim;
	public AnimationClip attackPlayerWithoutWeaponAnim1;
	public AnimationClip attackPlayerWithoutWeaponAnim2;
	public AnimationClip attackPlayerWithSwordAnim1;
	public AnimationClip attackPlayerWithSwordAnim2;
	public AnimationClip attackPlayerWithBowAnim;
	public AnimationClip HorseAttackWithBowAnim;
	public AnimationClip PlayerAttackWithBowAnim;
	public AnimationClip tempStandingAnim;
	public AnimationClip tempHorseAttackAnim;

	public GameObject prefebBlood;
	public GameObject prefebDirt;
	public AudioClip FireSound;
	public float native_width = 1280;
	public float native_height = 800;
	public GameObject muzzelFlash;
	RaycastHit hit;
	public Animation idle_Anim;
	public static float MAX_HEALTH;

	public GameObject player;
	public GameObject horseOfPlayer;

	public static bool swordSelected;
	public static bool bowSelected;

	public static bool getOn;
	public static bool getOff;
	public static bool playIdleNow;
	public static bool noWeaponSelected = true;
	public static bool enableHorse = true;
	public static bool fireAllowed = true;

	bool isShooting = true;
	//Fire Variables
	public int forRandomAttack = 1;
	public int forWeapon = 1;
	public static bool fireSelected;
	public bool startFireSound = false;
	public int enemyPower = 10;

	//For arrows
	public Transform archer;
	public Transform sword;
	public Transform bow;
	public Transform quiver;
	public Transform[] arrows;
	public Transform horse;
	public Transform rightHand;
	/// <summary>
	/// Index into arrows of the arrow being nocked; it advances after each shot and wraps to 0 once
	/// every arrow has been shot.
	/// </summary>
	int currentArrow = 0;
	/// <summary>
	/// Local quiver poses captured in Start, index-aligned with arrows, used whenever an arrow
	/// returns to the quiver.
	/// </summary>
	Vector3[] arrowsQuiverPosition;
	Vector3[] arrowsQuiverRotation;
	public Vector3 tempArrowPos;
	public Vector3 tempArrowRot;
	/// <summary>
	/// Set only while the shoot clip is between normalized time 0.12 and 0.2 and cleared after a
	/// shot, so each draw releases at most one arrow.
	/// </summary>
	bool arrowGrabbed = false;
	bool arrowGrabbed_Horse = false;

	public static bool jump;

	public stickTo stickToScript;

	void Start()
	{
		fireClicked = false;
		isPlaySwish = true;
		forWeapon = 1;
		noWeaponSelected = true;
		swordSelected = true;
		bowSelected = false;
		enableHorse = true;
		jump = false;
		playIdleNow = true;
		startFireSound = true;
		MAX_HEALTH = 1000;
		// Example at 1280x800: (1088, 40, 128, 128), a square whose side is 10% of the width;
		// touch positions are measured from the bottom-left corner.
		rectFire = new Rect(Screen.width * 0.85f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.1f);
		rectJump = new Rect(Screen.width * 0.85f, Screen.height * 0.25f, Screen.width * 0.1f, Screen.width * 0.1f);
		rectWeapon = new Rect(Screen.width * 0.8f, Screen.height * 0.65f, Screen.width * 0.1f, Screen.width * 0.1f);
		Rect inset = guiTexture.pixelInset;
		inset.x = Screen.width * 0.8f;
		inset.y = Screen.height * 0.1f;
		inset.width = Screen.width * 0.1f;
		inset.height = Screen.width * 0.1f;
		guiTexture.pixelInset = inset;
		// Each attack clip gets its own layer; in the legacy Animation system higher layers take
		// priority when blended.
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim1.name].layer = 27;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim2.name].layer = 28;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim1.name].layer = 29;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim2.name].layer = 30;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].layer = 31;
		horseGameObject.animation[HorseAttackWithBowAnim.name].layer = 49;
		GameObject.Find("ArcherPlayer").animation[PlayerAttackWithBowAnim.name].layer = 59;
		// Poses are read here before AttackWithBow first moves any arrow, so they hold the resting
		// quiver layout.
		arrowsQuiverPosition = new Vector3[arrows.Length];
		arrowsQuiverRotation = new Vector3[arrows.Length];
		for (int i = 0; i < arrows.Length; i++) {
			arrowsQuiverPosition [i] = arrows [i].localPosition;
			arrowsQuiverRotation [i] = arrows [i].localRotation.eulerAngles;
		}

		// Found on the "bowStringHand" sibling of the bow; AttackWithBow toggles its disabled flag
		// during the draw.
		stickToScript = (stickTo)bow.parent.Find ("bowStringHand").GetComponent ("stickTo");
	}
		public virtual void isPlaySwishTrue(){
		isPlaySwish = true;
	}
	public AudioClip swordSwish;
	public bool isPlaySwish;
	void Update(){
		// The swish plays once per 1.2 s: clearing isPlaySwish stops repeats while the clip spans
		// many frames, and the Invoke restores it.
		if (GameObject.Find ("ArcherPlayer").animation.IsPlaying (attackPlayerWithSwordAnim1.name) || GameObject.Find ("ArcherPlayer").animation.IsPlaying (attackPlayerWithSwordAnim2.name)) {
			if(isPlaySwish){
				if (PlayerPrefs.GetString("SoundOn") == "True")
					
					audio.PlayOneShot (swordSwish,2.0f);
				isPlaySwish = false;
				Invoke ("isPlaySwishTrue", 1.2f);
			}
		}
		// fireAllowed false means an attack is in progress; the right-hand collider is enabled
		// only then and disabled otherwise.
		if (!fireAllowed) {

			playerRHand.collider.enabled = true;
			// On foot, more than one weapon block can run in a frame; the last Play with StopAll
			// wins, so with Start's defaults (both unarmed and sword true) the sword clip replaces
			// the unarmed one.
			if (!enableHorse) {
				if (noWeaponSelected) {
					//random attack animation
					if (forRandomAttack == 1)
						GameObject.Find ("ArcherPlayer").animation.Play (attackPlayerWithoutWeaponAnim1.name, PlayMode.StopAll);
					if (forRandomAttack == 0)
						GameObject.Find ("ArcherPlayer").animation.Play (attackPlayerWithoutWeaponAnim2.name, PlayMode.StopAll);
				}
				// The "die1" check keeps a sword attack from cutting off that clip.
				if (swordSelected) {
					//random attack animation
					if (forRandomAttack == 1 && !GameObject.Find ("ArcherPlayer").animation.IsPlaying ("die1"))
						GameObject.Find ("ArcherPlayer").animation.Play (attackPlayerWithSwordAnim1.name, PlayMode.StopAll);
					if (forRandomAttack == 0 && !GameObject.Find ("ArcherPlayer").animation.IsPlaying ("die1"))
						GameObject.Find ("ArcherPlayer").animation.Play (attackPlayerWithSwordAnim2.name, PlayMode.StopAll);
				}
				if (bowSelected) {
					AttackWithBow ();
				}
			} else {
				if (bowSelected) {
					AttackWithBow ();
				}

			}
		} else {
			playerRHand.collider.enabled = false;
		}
	}

	void OnGUI()
	{
		GUI.DrawTexture(new Rect(Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.width*0.15f),FireTexture);
		// In the editor, holding left Control attacks every GUI event, and releasing it restores
		// fireAllowed, which stops Update's attack loop.
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			if (Input.GetKey (KeyCode.LeftControl)) {
				fireAllowed = false;
				if (!enableHorse) {
					if (noWeaponSelected) {
						//random attack animation
						if (forRandomAttack == 1)
							GameObject.Find ("ArcherPlayer").animation.Play (attackPlayerWithoutWeaponAnim1.name, PlayMode.StopAll);
						if (forRandomAttack == 0)
							GameObject.Find ("ArcherPlayer").animation.Play (attackPlayerWithoutWeaponAnim2.name, PlayMode.StopAll);
					}
					if (swordSelected) {
						//random attack animation
						if (forRandomAttack == 1)
							GameObject.Find ("ArcherPlayer").animation.Play (attackPlayerWithSwordAnim1.name, PlayMode.StopAll);
						if (forRandomAttack == 0)
							GameObject.Find ("ArcherPlayer").animation.Play (attackPlayerWithSwordAnim2.name, PlayMode.StopAll);
					}
					if (bowSelected) {
						AttackWithBow ();
						Invoke ("checkHit", 3.0f);
						fireClicked = true;

					} else {
						// Random.Range with ints excludes the upper bound, so forRandomAttack
						// becomes 0 or 1 and picks between the two attack clips.
						forRandomAttack = UnityEngine.Random.Range (0, 2);
						stickToScript.disabled = false;
						fireClicked = false;
				
					}

				} else {
					if (bowSelected) {
						AttackWithBow ();
						Invoke ("checkHit", 3.0f);
						print ("HorseAttack anim");
					}

				}

			} else {
				fireAllowed = true;
			}

		} else {

			// Any touch inside rectFire counts as a press; istexFire stays false until
			// FireAllowedTrue, so the fire branch keeps running after the finger lifts.
			for (int i = 0; i < Input.touchCount; i++) {
				if (rectFire.Contains (Input.GetTouch (i).position) && Input.touchCount > 0) {
					istexFire = false;
				}
			}
			if (!istexFire) {
				fireClicked = true;
				fireSelected = true;

				// fireAllowed is both the gate and the busy flag: it is cleared here and restored
				// after 2.4 s for the bow or 0.7 s otherwise, while checkHit always follows 3 s
				// later.
				if (fireAllowed && GameController1.MAX_HEALTH > 0) {
					fireAllowed = false;
					if (bowSelected) {
						Invoke ("checkHit", 3.0f);
						Invoke ("FireAllowedTrue", 2.4f);
					} else {
						Invoke ("checkHit", 3.0f);
						Invoke ("FireAllowedTrue", 0.7f);
			
					}
				}
			} else {
				// With the button up, the attack state is reset and an arrow left under "Bip01 R
				// Hand" goes back to the quiver at the pose AttackWithBow last saved in
				// tempArrowPos and tempArrowRot.
				forRandomAttack = UnityEngine.Random.Range (0, 2);
				fireSelected = false;
				fireClicked = false;
				GUI.DrawTexture (new Rect (Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.width * 0.15f), FireTexture);
				muzzelFlash.SetActiveRecursively (false);
				isShooting = false;
				if (arrows [currentArrow].parent.name == "Bip01 R Hand") {
					arrows [currentArrow].parent = quiver;
					arrows [currentArrow].localPosition = tempArrowPos;
					arrows [currentArrow].localEulerAngles = tempArrowRot;
				}

			}
		}
		// Scale factors from the 1280x800 layout; at 1920x1200 both are 1.5.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
	}

	public static bool jumpAllowed = true;
	public virtual void WeaponChangeAllowedTrue()
	{
		weaponChangeAllowed = true;
	}
	Rect rectJump;
	bool istexJump = true;
	Rect rectWeapon;
	bool istexWeaponChange = true;
	public bool weaponChangeAllowed = true;
	public static bool fireClicked;
	public ZoomCamera zoomScript;
	public GameObject horseGameObject;
	/// <summary>
	/// Re-arms both the attack gate and the button state.
	/// </summary>
	public virtual void FireAllowedTrue()
	{
		fireAllowed = true;
		istexFire = true;
	}
	public virtual void checkHit()
	{
		// Fire sound is throttled to once per 2.5 s through startFireSound and StartSoundAgain.
		if (startFireSound) {
			// play sound for fire
			if (PlayerPrefs.GetString("SoundOn") == "True")
				AudioSource.PlayClipAtPoint (FireSound, transform.position);
			startFireSound = false;
			Invoke ("StartSoundAgain", 2.5f);
		}
		//checking if enemy was hit or not
		Ray ray;
		if (!enableHorse) {
			// Viewport coordinates run 0 to 1 from the bottom-left; the mounted aim point sits a
			// little higher (0.552 instead of 0.5).
			ray = Camera.main.ViewportPointToRay (new Vector3 (0.4666f, 0.5f, 0)); // middle of the screen
		} else {
			ray = Camera.main.ViewportPointToRay (new Vector3 (0.46666f, 0.55222f, 0));
		}

		fireClicked = true;
		// A miss returns before the "RayPoint" lookup, so no effects or debug lines appear.
		if (!Physics.Raycast (ray, out hit))
			return;
		Vector3 rayOrigin = GameObject.Find("RayPoint").transform.position;
		print (hit.collider.tag);
		Vector3 incomingVec = hit.point - rayOrigin;
		// The reflected vector is used only for the green debug ray.
		Vector3 reflectVec = Vector3.Reflect(incomingVec, hit.normal);
		Debug.DrawLine (rayOrigin, hit.point, Color.red);
		Debug.DrawRay(hit.point, reflectVec, Color.green);
		// Only colliders tagged "cube" get the dirt effect, removed after 0.25 s.
		if (hit.collider.tag == "cube") {
			GameObject grPart = (GameObject)Instantiate (prefebDirt,hit.point, transform.rotation);
			Destroy (grPart, 0.25f);
		}
	}
	public virtual void StartSoundAgain()
	{
		startFireSound = true;
	}
	public virtual void jumpFalse()
	{
		jump = false;
	}
	public virtual void getOnFalse()
	{
		getOn = false;
	}
	public virtual void getOffFalse()
	{
		getOff = false;
	}
	public virtual void playIdleNowTrue()
	{
		playIdleNow = true;
		// Snaps ArcherPlayer to its parent's origin with zero rotation.
		GameObject.Find ("ArcherPlayer").transform.localPosition = new Vector3 (0, 0, 0);
		GameObject.Find ("ArcherPlayer").transform.localEulerAngles = new Vector3 (0, 0, 0);
	}
	public virtual void ZoomCameraTrue()
	{
		zoomScript.enabled = true;
	}
	public GameObject playerRHand;
	public virtual void AttackWithBow()
	{
		if (enableHorse) {
			// The clip's name is overwritten to choose which animation state plays, so every
			// animation lookup below uses the name just set: "idleHorseBowShoot" when mounted and
			// "shoot" on foot.
			attackPlayerWithBowAnim.name = "idleHorseBowShoot";
			horseGameObject.animation.CrossFade (HorseAttackWithBowAnim.name,0.2f,PlayMode.StopAll);
		} else {
			attackPlayerWithBowAnim.name = "shoot";
		}
		print (attackPlayerWithBowAnim.name);
		GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithBowAnim.name,PlayMode.StopAll);
		isShooting = true;


		if (isShooting) {
			// Timing logic runs only when the shoot state is fully weighted.
			if (GameObject.Find ("ArcherPlayer").animation [attackPlayerWithBowAnim.name].weight == 1) {
				// Wrapping normalized time past 1 back to 0 restarts the draw cycle.
				if (GameObject.Find ("ArcherPlayer").animation [attackPlayerWithBowAnim.name].normalizedTime > 1)
					GameObject.Find ("ArcherPlayer").animation [attackPlayerWithBowAnim.name].normalizedTime = 0;
				// The string-hand script is active only between 0.4375 and 0.74 of the clip.
				if (GameObject.Find ("ArcherPlayer").animation [attackPlayerWithBowAnim.name].normalizedTime > 0.4375f && GameObject.Find ("ArcherPlayer").animation [attackPlayerWithBowAnim.name].normalizedTime < 0.74f)
					stickToScript.disabled = false;
				else
					stickToScript.disabled = true;

				Vector3 startP = new Vector3 ();
				Vector3 endP = new Vector3 ();
				Quaternion startR = new Quaternion ();
				Quaternion endR = new Quaternion ();

				float timing = .12f;
				if (GameObject.Find ("ArcherPlayer").animation [attackPlayerWithBowAnim.name].normalizedTime > timing) {

					// Each frame the arrow is snapped to the quiver and then to the hand to read
					// both world poses, then placed between them.
					arrows [currentArrow].parent = quiver;
					arrows [currentArrow].localPosition = arrowsQuiverPosition [currentArrow];
					arrows [currentArrow].localEulerAngles = arrowsQuiverRotation [currentArrow];
					tempArrowPos = arrowsQuiverPosition [currentArrow];
					tempArrowRot = arrowsQuiverRotation [currentArrow];

					startP = arrows [currentArrow].position;
					startR = arrows [currentArrow].rotation;

					arrows [currentArrow].parent = rightHand;
					arrows [currentArrow].localPosition = new Vector3 (-0.19f, 0.04f, 0.05f);
					arrows [currentArrow].localEulerAngles = new Vector3 (0, 4.8f, 269.3f);

					endP = arrows [currentArrow].position;
					endR = arrows [currentArrow].rotation;

					// t reaches 1 at normalized time 0.22 and rt at about 0.377; at 0.17, t is 0.5
					// and rt is negative, and Lerp and Slerp clamp these to the 0..1 range, so the
					// arrow is halfway in position but still at its quiver rotation.
					float t = (GameObject.Find ("ArcherPlayer").animation [attackPlayerWithBowAnim.name].normalizedTime - timing) * 10.0f;
					float rt = (GameObject.Find ("ArcherPlayer").animation [attackPlayerWithBowAnim.name].normalizedTime - timing - 0.09f) * 6.0f;
					t = Mathf.Min (t, 1.0f);
					rt = Mathf.Min (rt, 1.0f);
					arrows [currentArrow].position = Vector3.Lerp (startP, endP, t);
					arrows [currentArrow].rotation = Quaternion.Slerp (startR, endR, rt);

					if(GameObject.Find ("ArcherPlayer").animation [attackPlayerWithBowAnim.name].normalizedTime < 0.2f)
						arrowGrabbed =true;



					// Release point: projectile_L2.Shoot fires the grabbed arrow; after the last
					// one, GoBackToQuiver runs on it and every arrow is reset to its stored quiver
					// pose.
					if (GameObject.Find ("ArcherPlayer").animation [attackPlayerWithBowAnim.name].normalizedTime > .75f) {

						if (arrowGrabbed) {

							projectile_L2 arrow = (projectile_L2)arrows [currentArrow].GetComponent ("projectile_L2");
							arrow.Shoot ();
							currentArrow++;
							if (currentArrow >= arrows.Length) {

								arrow.GoBackToQuiver ();
								currentArrow = 0;
								for (int i = 0; i < arrows.Length; i++) {
									arrows [i].parent = quiver;
									arrows [i].localPosition = arrowsQuiverPosition [i];
									arrows [i].localEulerAngles = arrowsQuiverRotation [i];
								}
							}
							arrowGrabbed = false;
						}
						// The next arrow is parked in the quiver so it starts from rest on the
						// following draw.
						arrows [currentArrow].parent = quiver;
						arrows [currentArrow].localPosition = arrowsQuiverPosition [currentArrow];
						arrows [currentArrow].localEulerAngles = arrowsQuiverRotation [currentArrow];
					}
				}
			}
		} else {
			arrows [currentArrow].parent = quiver;
			arrows [currentArrow].localPosition = arrowsQuiverPosition [currentArrow];
			arrows [currentArrow].localEulerAngles = arrowsQuiverRotation [currentArrow];
			stickToScript.disabled = true;


		}
	}

}
