/*
 * Drives the player's attack button and the bow-shot sequence. OnGUI turns a held LeftControl key
 * in the Windows editor, or a touch inside rectFire on other platforms, into an attack request.
 * Update then replays the matching attack animation every frame while fireAllowed is false. With
 * the bow selected, the attack methods read the player animation's normalized time to move the
 * current arrow from the quiver into the right hand, fire it through projectile_L2 and return it.
 * Invoke-timed calls run checkHit, which raycasts from the main camera to score hits or spawn
 * dirt, and FireAllowedTrue, which re-arms the button; the public static flags are reset in Start.
 */
using UnityEngine;

/// <summary>
/// Start writes guiTexture.pixelInset, so the attribute guarantees a GUITexture is present on the
/// same object.
/// </summary>
[RequireComponent (typeof(GUITexture))]
	

public class FireButton_L2 : MonoBehaviour {
	private int touchCount;
	/// <summary>
	/// Only one of these three weapon flags is meant to be true at a time; Start ends with the bow
	/// selected.
	/// </summary>
	public static bool noWeaponSelected=true;
	public static bool swordSelected;
	public static bool bowSelected;
	/// <summary>
	/// False means the player is on foot and true means mounted; Update, OnGUI and checkHit all
	/// branch on it.
	/// </summary>
	public static bool enableHorse=true;
	public static bool getOn;
	public static bool getOff=true;
	public static bool playIdleNow;

	public Texture2D	FireTexture;
	public Texture2D	JumpTexture;
	public Texture2D	WeaponChangeTexture;
	public Texture2D	FireNot;
	/// <summary>
	/// Set false by a touch inside rectFire and set back to true only by FireAllowedTrue, so one
	/// touch keeps the attack going until the timed re-arm.
	/// </summary>
	private bool		istexFire=true;
	private bool		isShooting=true;
	public bool			startFireSound;

	private float		SW = Screen.width;
	private float 		SH = Screen.height;
	private Rect		rectFire;

	public AnimationClip	shootFrontPlayerAnim;
	public AnimationClip	attackPlayerWithoutWeaponAnim1;
	public AnimationClip	attackPlayerWithoutWeaponAnim2;
	public AnimationClip	attackPlayerWithSwordAnim1;
	public AnimationClip	attackPlayerWithSwordAnim2;
	public AnimationClip	attackPlayerWithBowAnim;
	public AnimationClip	HorseAttackWithBowAnim;
	public AnimationClip	PlayerAttackWithBowAnim;
	public AnimationClip	tempStandingAnim;
	public AnimationClip	tempHorseAttackAnim;
	public GameObject		prefebBlood;
	public GameObject		prefebDirt;
	public AudioClip		FireSound;
	public AudioClip		arrowRelease;
	/// <summary>
	/// Holds 0 or 1 and picks which of the two unarmed or sword clips plays; it is rerolled with
	/// Random.Range(0,2), whose integer upper bound is exclusive.
	/// </summary>
	public int				forRandomAttack=1;
	public int				forWeapon=1;

	public static float 	MAX_HEALTH;
	/// <summary>
	/// Reference resolution for the GUI scale in OnGUI; on a 1920x1200 screen both rx and ry come
	/// out as 1.5.
	/// </summary>
	public float 			native_width = 1280;
	public float 			native_height = 800;

	public GameObject		muzzelFlash;
	public GameObject		player;
	public GameObject		horseOfPlayer;
	private RaycastHit		hit;
	public Animation		idle_Anim;
	
	public static bool 		fireSelected;
	public static bool 		jump;
	public bool 		weaponChangeAllowed=true;
	/// <summary>
	/// False for the whole length of an attack; Update keeps playing the attack while it is false.
	/// </summary>
	public bool 		fireAllowed=true;
	
	public static bool 		fireClicked;
	
	public int			enemyPower=10;
	public ZoomCamera_L2		zoomScript;
	public projectile_L2 script;
	
	public GameObject		sideCamera;
	public GameObject		MainCamera;
	public GameObject		touchpad;
	public GameObject		joystick;
	public bool				isEnemyCameraActive;

	public Transform 		archer;
	public Transform 		sword;
	public Transform		bow;
	public Transform		quiver;
	/// <summary>
	/// The arrows are shot in array order, tracked by currentArrow, and after the last one the
	/// whole set is returned to the quiver.
	/// </summary>
	public Transform[]		arrows;
	public Transform		horse;
	public Transform		rightHand;
	private int 			currentArrow = 0;
	
	/// <summary>
	/// Rest poses captured in Start, used to put each arrow back in the quiver after a shot.
	/// </summary>
	private Vector3[]		arrowsQuiverPosition;
	private Vector3[] 		arrowsQuiverRotation;
	/// <summary>
	/// The pose the mobile idle branch of OnGUI uses to return an arrow still held in the hand.
	/// </summary>
	public Vector3 			tempArrowPos;
	public Vector3 			tempArrowRot;
	/// <summary>
	/// Armed early in the draw and cleared on release, so each animation cycle shoots one arrow at
	/// most.
	/// </summary>
	private bool 			arrowGrabbed = false;
	private bool arrowGrabbed_Horse = false;
	public stickTo_L2 		stickToScript;
	private Rect			rectJump;
	private Rect			rectWeapon;
	private bool 			istexJump=true;
	private bool 			istexWeaponChange=true;
	
	public GameObject arrowPrefab;
	
	void Start () {
		fireClicked=false;
		forWeapon=3;
		noWeaponSelected=true;
		swordSelected=false;
		bowSelected=false;
		enableHorse=true;
		jump=false;
		playIdleNow=true;
		startFireSound=true;
		MAX_HEALTH=1000;
		// Width and height both use Screen.width, which makes the buttons square; at 1280x800 the
		// fire rect sits at (1088, 40) and is 128 pixels on each side.
		rectFire = new Rect(Screen.width*0.85f,Screen.height*0.05f, Screen.width*0.1f, Screen.width*0.1f);
		rectJump = new Rect(Screen.width*0.85f,Screen.height*0.25f, Screen.width*0.1f, Screen.width*0.1f);
		rectWeapon = new Rect(Screen.width*0.80f,Screen.height*0.65f, Screen.width*0.1f, Screen.width*0.1f);
		
		Rect inset = guiTexture.pixelInset;
		inset.x=Screen.width*0.8f;
		inset.y=Screen.height*0.1f;
		inset.width=Screen.width*0.1f;
		inset.height=Screen.width*0.1f;
		guiTexture.pixelInset = inset;
		
		// Each clip gets its own layer, so a clip on a higher layer overrides lower ones when both
		// play; the dying clip in checkHit uses 104 to sit above them all.
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim1.name].layer = 27;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim2.name].layer = 28;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim1.name].layer = 29;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim2.name].layer = 30;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].layer = 31;
		GameObject.Find("horseSaddle").animation[HorseAttackWithBowAnim.name].layer = 49;
		GameObject.Find("ArcherPlayer").animation[PlayerAttackWithBowAnim.name].layer = 59;
		GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].layer = 80;
		GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].layer = 81;
		
		// The rest poses must be captured before any attack runs, because both attack methods
		// index these arrays with currentArrow.
		arrowsQuiverPosition = new Vector3[arrows.Length];
		arrowsQuiverRotation = new Vector3[arrows.Length];

		for(int i=0; i<arrows.Length; i++)	{
			arrowsQuiverPosition[i] = arrows[i].localPosition;
			arrowsQuiverRotation[i] = arrows[i].localRotation.eulerAngles;
		}
		// Overrides the flags set at the top of Start, so play begins with the bow selected.
		noWeaponSelected=false;
		swordSelected=false;
		bowSelected=true;
		// The stickTo_L2 component sits on the bowStringHand1 child of the bow's parent; both
		// attack methods switch it on and off by setting disabled.
		stickToScript=(stickTo_L2)bow.parent.Find("bowStringHand1").GetComponent("stickTo_L2");
		
	}
	
	/// <summary>
	/// Runs every frame while an attack is active; the bow methods rely on being called each frame
	/// to move the arrow along with the animation.
	/// </summary>
	void Update () {
		if(!fireAllowed){
			if(!enableHorse){// player standing on ground
				if(noWeaponSelected){
					if(forRandomAttack==1)
						GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim1.name, PlayMode.StopAll);
					if(forRandomAttack==0)
						GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim2.name, PlayMode.StopAll);
				}
				if(swordSelected){
					if(forRandomAttack==1)
						GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim1.name, PlayMode.StopAll);
					if(forRandomAttack==0)
						GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim2.name, PlayMode.StopAll);
				}
				if(bowSelected){
						AttackWithBowNoHorse();
				}
			}
			else {
				// When mounted, only a bow attack does anything.
				if(bowSelected) AttackWithBowWithHorse();
			}
		}
	}
	
	void OnGUI(){
		// In the editor the attack runs for as long as LeftControl is held, and every OnGUI call
		// in that time schedules another checkHit two seconds later.
		if(Application.platform==RuntimePlatform.WindowsEditor){//for editor
			if(Input.GetKey(KeyCode.LeftControl)){
				if(!enableHorse){// player standing on ground
					if(noWeaponSelected){
						if(forRandomAttack==1)
							GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim1.name, PlayMode.StopAll);
						if(forRandomAttack==0)
							GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim2.name, PlayMode.StopAll);
					}
					if(swordSelected){
						if(forRandomAttack==1)
							GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim1.name, PlayMode.StopAll);
						if(forRandomAttack==0)
							GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim2.name, PlayMode.StopAll);
					}
					if(bowSelected){
						AttackWithBowNoHorse();
						Invoke("checkHit",2.0f);
						fireClicked=true;
					}
					else{
						// When the bow is not selected, the attack clip choice is rerolled for the
						// next press.
						forRandomAttack=Random.Range(0,2);
						stickToScript.disabled = false;
						fireClicked=false;
						muzzelFlash.SetActiveRecursively(false);
					}
				}
				else {
					if(bowSelected){
						AttackWithBowWithHorse();
						Invoke("checkHit",2.0f);
					}
				}
			}
		}
		else {//for mobile
			// Touches are ignored while GameController_L2.isSnipper is true, so only the timed
			// re-arm can change istexFire then.
			if(!GameController_L2.isSnipper){
				for(int i=0;i<Input.touchCount;i++){
					// Touch positions and rectFire are both in screen pixels, with the origin at
					// the bottom-left for touches, so the button sits near the bottom-right
					// corner.
					if(rectFire.Contains(Input.GetTouch(i).position)){
						if(Input.touchCount>0)
							istexFire=false;
					}
				}
			}

			if(!istexFire){
				fireClicked=true;
				fireSelected=true;
				// Only the first OnGUI call after a press gets in here, since fireAllowed goes
				// false at once and stays false until FireAllowedTrue runs.
				if(fireAllowed){
					fireAllowed=false;
					// The bow re-arms at 2.4 seconds and checks its hit at 2.5; other weapons
					// re-arm after 0.7 seconds but still check at 2.5.
					if(bowSelected){
						Invoke("checkHit",2.5f);
						Invoke("FireAllowedTrue",2.4f);
					}
					else{
						Invoke("checkHit",2.5f);
						Invoke("FireAllowedTrue",0.7f);
					}
				}
			}
			else{
				forRandomAttack=Random.Range(0,2);
				fireSelected=false;
				fireClicked=false;
				isShooting = false;
				// If the idle branch finds an arrow still parented to the hand bone, it puts it
				// back in the quiver at tempArrowPos.
				if(arrows[currentArrow].parent.name == "Bip01 R Hand")
				{
					arrows[currentArrow].parent = quiver;
					arrows[currentArrow].localPosition = tempArrowPos;
					arrows[currentArrow].localEulerAngles = tempArrowRot;
				}
				
			}
		}
		
		// Scales all GUI drawing from the native resolution to the real screen size.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
	}
	
	void WeaponChangeAllowedTrue(){
		weaponChangeAllowed=true;
	}
	/// <summary>
	/// Ends an attack: Update stops replaying the clip, and istexFire going true means a new touch
	/// is needed for the next attack.
	/// </summary>
	void FireAllowedTrue(){
		fireAllowed=true;
		istexFire=true;
	}
	/// <summary>
	/// The ray goes through a fixed viewport point, with a different point when mounted, so hits
	/// are judged on the screen's aim spot and not on where the arrow lands.
	/// </summary>
	void checkHit(){
		Ray ray;
		if(!enableHorse){//when player not on horse for hit
			ray = Camera.main.ViewportPointToRay(new Vector3(0.4666f,0.5f,0));
		}
		else{//when player on Horse
			ray = Camera.main.ViewportPointToRay(new Vector3(0.46666f,0.55222f,0));
		}
		fireClicked=true;
		// The raycast has no distance limit, so the first collider along the ray counts, however
		// far away it is.
		if(Physics.Raycast(ray,out hit)){
			
			// RayPoint only serves as the start of the debug lines; it plays no part in the hit
			// test.
			Vector3 positionSource=GameObject.Find("RayPoint").transform.position;
			print(hit.collider.tag);
			Vector3 incomingVec = hit.point - positionSource;
			Vector3 reflectVec = Vector3.Reflect(incomingVec, hit.normal);
			Debug.DrawLine(positionSource, hit.point, Color.red);
			Debug.DrawRay(hit.point, reflectVec, Color.green);
			
			// An enemy hit adds 100 points, plays the dying clip at 0.75 speed, spawns arrowPrefab
			// at the hit point and destroys the enemy two seconds later.
			if(hit.collider.tag=="EnemyArcher"){
				ScoreManipulation.gameScore+=100;
				hit.collider.gameObject.animation["ARCH_Dying"].layer=104;
				hit.collider.gameObject.animation["ARCH_Dying"].speed=0.75f;
				hit.collider.gameObject.animation.Play("ARCH_Dying",PlayMode.StopAll);
				GameObject blood = (GameObject) Instantiate(arrowPrefab, hit.point, gameObject.transform.rotation);
				Destroy(hit.collider.gameObject,2);
			}
			if(hit.collider.tag=="cube"){
				// The dirt effect is destroyed after a quarter second.
				GameObject dirt = (GameObject) Instantiate(prefebDirt, hit.point, transform.rotation);
				Destroy(dirt,0.25f);
			}
		}
	}
	void jumpFalse(){
		jump=false;
	}
	void getOnFalse(){
		getOn=false;
	}
	void getOffFalse(){
		getOff=false;
	}
	
	/// <summary>
	/// Puts ArcherPlayer back at its parent's origin with zero rotation.
	/// </summary>
	void playIdleNowTrue(){
		playIdleNow=true;
		GameObject.Find("ArcherPlayer").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("ArcherPlayer").transform.localEulerAngles = new Vector3(0,0,0);
	}
	void ZoomCameraTrue(){
		zoomScript.enabled = true;
	}


	void AttackWithBowNoHorse(){
		print("attacking with just player");
		GameObject.Find("ArcherPlayer").animation.Play(tempStandingAnim.name, PlayMode.StopAll);
		isShooting = true;
		if(isShooting){
			// The arrow is only moved while the standing clip is fully weighted, that is, fully
			// blended in.
			if(GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].weight == 1)	{
				// Wraps the clip back to 0 once it passes its end, so a held attack repeats the
				// draw.
				if(GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime > 1) GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime = 0;
				// The bowstring hand stays unstuck until the clip passes 0.4375, and again once
				// the bow attack clip reaches 0.74.
				if(!(GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime > 0.4375f) || GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime >= 0.74f) stickToScript.disabled = true;
				else stickToScript.disabled = false;
				
				
				Vector3 start = new Vector3();
				Vector3 end = new Vector3();
				Quaternion startRot = new Quaternion();
				Quaternion endRot = new Quaternion();
				
				float posStart = 0.12f;
				
				// Both poses are rebuilt each frame: the arrow is placed in the quiver to read the
				// start pose and in the hand to read the end pose, then set between them.
				if(GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime > posStart)	{
					arrows[currentArrow].parent = quiver;
					arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
					arrows[currentArrow].localEulerAngles = arrowsQuiverRotation[currentArrow];
					
					tempArrowPos = arrowsQuiverPosition[currentArrow];
					tempArrowRot = arrowsQuiverRotation[currentArrow];
					
					start = arrows[currentArrow].position;
					startRot = arrows[currentArrow].rotation;
					arrows[currentArrow].parent = rightHand;
					arrows[currentArrow].localPosition = new Vector3(-0.19f, 0.04f, 0.05f);
					arrows[currentArrow].localEulerAngles = new Vector3(0f, 4.8f, 269.3f);
					endRot = arrows[currentArrow].rotation;
					end = arrows[currentArrow].position;
					
					// At t 0.17, mod is 0.5 and modRotation is -0.24, which Slerp clamps to 0; the
					// position is fully in the hand from 0.22 and the rotation from about 0.377.
					float mod = Mathf.Min((GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime - posStart) * 10, 1);
					float modRotation = Mathf.Min((GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime - posStart - 0.09f) * 6, 1);
					
					arrows[currentArrow].position = Vector3.Lerp(start, end, mod);
					arrows[currentArrow].rotation = Quaternion.Slerp(startRot, endRot, modRotation);
					
					if(GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime < 0.2f)
						arrowGrabbed = true;
					
					// Release after 0.75: the arrow is shot, the index moves on, and the release
					// sound plays only if the SoundOn preference holds the string True.
					if(GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime > 0.75f)	{
						if(arrowGrabbed)
						{
							projectile_L2 current = (projectile_L2) arrows[currentArrow].GetComponent("projectile_L2");
							current.Shoot();
							currentArrow++;
							
							if(PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(arrowRelease, 0.5f);
							
							// With five arrows, the fifth shot wraps the index to 0 and puts every
							// arrow back at its rest pose.
							if(currentArrow >= arrows.Length)
							{
								current.GoBackToQuiver();
								currentArrow = 0;
								for(int i=0; i<arrows.Length; i++)
								{
									arrows[i].parent = quiver;
									arrows[i].localPosition = arrowsQuiverPosition[i];
									arrows[i].localEulerAngles = arrowsQuiverRotation[i];
								}
							}
							arrowGrabbed = false;
						}
						// This sets the next arrow at rest in the quiver until the following cycle
						// grabs it.
						arrows[currentArrow].parent = quiver;
						arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
						arrows[currentArrow].localEulerAngles = arrowsQuiverRotation[currentArrow];
					}
				}
			}
		}else
		{
			arrows[currentArrow].parent = quiver;
			arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
			arrows[currentArrow].localEulerAngles = arrowsQuiverRotation[currentArrow];
			stickToScript.disabled = true;
			
		}
	}
	/// <summary>
	/// Works the same way as the standing version but drives tempHorseAttackAnim, and cross-fades
	/// the saddle into its bow clip over 0.2 seconds.
	/// </summary>
	void AttackWithBowWithHorse(){
		print("attacking with horse");
		GameObject.Find("horseSaddle").animation.CrossFade(HorseAttackWithBowAnim.name, 0.2f, PlayMode.StopAll);
		GameObject.Find("ArcherPlayer").animation.Play(tempHorseAttackAnim.name, PlayMode.StopAll);
		isShooting = true;
		if(isShooting){
			if(GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].weight == 1)	{
				if(GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime > 1) GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime = 0;
				if(!(GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime > 0.4375f) || GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime >= 0.74f) stickToScript.disabled = true;
				else stickToScript.disabled = false;
				
				
				Vector3 start = new Vector3();
				Vector3 end = new Vector3();
				Quaternion startRot = new Quaternion();
				Quaternion endRot = new Quaternion();
				
				float posStart = 0.12f;
				
				// The same thresholds apply here: the draw starts after 0.12, the grab is armed
				// below 0.2 and the release comes after 0.75.
				if(GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime > posStart)	{
					arrows[currentArrow].parent = quiver;
					arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
					arrows[currentArrow].localEulerAngles = arrowsQuiverRotation[currentArrow];
					
					tempArrowPos = arrowsQuiverPosition[currentArrow];
					tempArrowRot = arrowsQuiverRotation[currentArrow];
					
					start = arrows[currentArrow].position;
					startRot = arrows[currentArrow].rotation;
					arrows[currentArrow].parent = rightHand;
					arrows[currentArrow].localPosition = new Vector3(-0.19f, 0.04f, 0.05f);
					arrows[currentArrow].localEulerAngles = new Vector3(0f, 4.8f, 269.3f);
					endRot = arrows[currentArrow].rotation;
					end = arrows[currentArrow].position;
					
					float mod = Mathf.Min((GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime - posStart) * 10, 1);
					float modRotation = Mathf.Min((GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime - posStart - 0.09f) * 6, 1);
					
					arrows[currentArrow].position = Vector3.Lerp(start, end, mod);
					arrows[currentArrow].rotation = Quaternion.Slerp(startRot, endRot, modRotation);
					
					if(GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime < 0.2f)
						arrowGrabbed = true;
					
					if(GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime > 0.75f)	{
						if(arrowGrabbed)
						{
							projectile_L2 current = (projectile_L2) arrows[currentArrow].GetComponent("projectile_L2");
							current.Shoot();
							currentArrow++;
							
							if(PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(arrowRelease, 0.5f);
							
							// The wrap-around works as it does on foot: after the last arrow every
							// arrow is returned and the index goes back to 0.
							if(currentArrow >= arrows.Length)
							{
								current.GoBackToQuiver();
								currentArrow = 0;
								for(int i=0; i<arrows.Length; i++)
								{
									arrows[i].parent = quiver;
									arrows[i].localPosition = arrowsQuiverPosition[i];
									arrows[i].localEulerAngles = arrowsQuiverRotation[i];
								}
							}
							arrowGrabbed = false;
						}
						arrows[currentArrow].parent = quiver;
						arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
						arrows[currentArrow].localEulerAngles = arrowsQuiverRotation[currentArrow];
					}
				}
			}
		}else
		{
			arrows[currentArrow].parent = quiver;
			arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
			arrows[currentArrow].localEulerAngles = arrowsQuiverRotation[currentArrow];
			stickToScript.disabled = true;
			
		}
	}

}
