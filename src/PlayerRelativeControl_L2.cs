/*
 * Drives a CharacterController player from two on-screen joysticks (or the Horizontal and Vertical
 * axes in the Windows editor), turning the body and camera pivot, moving on foot or mounted, and
 * cross-fading legacy Animation clips on the objects named ArcherPlayer and horseSaddle. Start
 * caches components, moves the player to a PlayerSpawn object if one exists, and gives each listed
 * clip a distinct animation layer. After that, Update reads static flags on FireButton_L2,
 * EnemyProjectile_L2 and GameController_L2 each frame to decide weapon visibility, mount state,
 * speed and which helper method plays a clip. A static countdown, myTimer, starts at 10 seconds
 * and is reset whenever the stick is centred. While the countdown is positive, held forward,
 * backward or full-diagonal input walks; once it drops below zero, the same input runs at 1.5
 * times forwardSpeed. OnGUI formats the countdown as text, and timeScale0 freezes the game after
 * the death clip.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerRelativeControl_L2 : MonoBehaviour
{
	/// <summary>
	/// Supplies movement input on every platform except the Windows editor, which reads the input
	/// axes instead; its x is still checked there for direction and camera push.
	/// </summary>
	public Joystick_L2 moveJoystick;

	/// <summary>
	/// Its position, scaled by rotationSpeed and deltaTime, yaws the body (x) and pitches
	/// cameraPivot (y) on each grounded frame.
	/// </summary>
	public Joystick_L2 rotateJoystick;

	/// <summary>
	/// Pitched by the rotate stick, and slid in its local x and z by SmoothDamp toward the push
	/// offsets computed in Update.
	/// </summary>
	public Transform cameraPivot;

	/// <summary>
	/// Multiplied by 1 for walking and 1.5 for running; backward movement uses this value as well.
	/// </summary>
	public float forwardSpeed = 1F;

	public float backwardSpeed = 1F;

	public float sidestepSpeed = 1F;

	/// <summary>
	/// Only read in the air, where a quarter of it becomes the camera pivot's backward target: -2
	/// with the default 8.
	/// </summary>
	public float jumpSpeed = 8F;

	public float inAirMultiplier = 0.25F; // Limiter for ability to change direction while jumping

	/// <summary>
	/// Degrees per second at full deflection: x turns the body, y tilts the camera pivot.
	/// </summary>
	public Vector2 rotationSpeed = new Vector2(50, 25);

	/// <summary>
	/// Update declares a local of the same name, so movement never writes this field.
	/// </summary>
	public Vector2 absJoyPos;

	Transform thisTransform;

	CharacterController character;

	/// <summary>
	/// SmoothDamp state for the pivot's x and z; it must persist between frames for the damping to
	/// stay continuous.
	/// </summary>
	Vector3 cameraVelocity;

	/// <summary>
	/// Gains gravity on each airborne frame and is zeroed after any Move that ends grounded.
	/// </summary>
	Vector3 velocity; // Used for continuing momentum while in air

	/// <summary>
	/// Start looks up each clip by name in the Animation component of ArcherPlayer or horseSaddle,
	/// so each name must exist there, or the indexer yields null and setting its layer throws.
	/// </summary>
	public AnimationClip runPlayerWithoutWeaponForwAnim;

	public AnimationClip runPlayerWithSwordForwAnim;

	public AnimationClip runPlayerWithBowForwAnim;

	public AnimationClip runPlayerWithoutWeaponBackAnim;

	public AnimationClip runPlayerWithSwordBackAnim;

	public AnimationClip runPlayerWithBowBackAnim;

	public AnimationClip attackPlayerWithoutWeaponAnim1;

	public AnimationClip attackPlayerWithoutWeaponAnim2;

	public AnimationClip attackPlayerWithSwordAnim1;

	public AnimationClip attackPlayerWithSwordAnim2;

	public AnimationClip attackPlayerWithBowAnim;

	public AnimationClip runPlayerWithoutWeaponRightAnim;

	public AnimationClip runPlayerWithSwordRightAnim;

	public AnimationClip runPlayerWithBowRightAnim;

	public AnimationClip runPlayerWithoutWeaponLeftAnim;

	public AnimationClip runPlayerWithSwordLeftAnim;

	public AnimationClip runPlayerWithBowLeftAnim;

	public AnimationClip idlePlayerWithoutWeaponAnim;

	public AnimationClip idlePlayerWithSwordAnim;

	public AnimationClip idlePlayerWithBowAnim;

	public AnimationClip jumpPlayerWithoutWeaponAnim;

	public AnimationClip playerwalkAnim;

	public AnimationClip HorseGetOnAnim;

	public AnimationClip HorseGetOffAnim;

	public AnimationClip HorseIdleAnim;

	public AnimationClip HorseRunAnim;

	public AnimationClip HorseJumpAnim;

	public AnimationClip HorseLeftTurnAnim;

	public AnimationClip HorseRightTurnAnim;

	public AnimationClip HorseAttackWithBowAnim;

	public AnimationClip horsewalkAnim;

	public AnimationClip Horsetwolegjump;

	public AnimationClip PlayerGetOnAnim;

	public AnimationClip PlayerGetOffAnim;

	public AnimationClip PlayerIdleAnim;

	public AnimationClip PlayerRunAnim;

	public AnimationClip PlayerRunSwordAnim;

	public AnimationClip PlayerRunBowAnim;

	public AnimationClip PlayerJumpAnim;

	public AnimationClip PlayerLeftTurnAnim;

	public AnimationClip PlayerRightTurnAnim;

	public AnimationClip PlayerAttackWithBowAnim;

	public AnimationClip playertwoleghorseAnim;

	public AnimationClip runPlayerBackAnim;

	public AnimationClip runPlayerForwAnim;

	public AnimationClip runPlayerAimForwAnim;

	public AnimationClip runPlayerAimBackAnim;

	public AnimationClip runPlayerAimRightAnim;

	public AnimationClip runPlayerAimLeftAnim;

	public AnimationClip idlePlayerAnim;

	public AnimationClip shootFrontPlayerAnim;

	public AnimationClip deathAnim;

	public AudioClip FireSound;

	public bool startFireSound;

	private Transform cameraHorsePosition;

	private Quaternion cameraHorseRotation;

	private Vector3 cameraArcherPosition;

	private Quaternion cameraArcherRotation;

	public GameObject sword;

	public GameObject bow;

	public GameObject quiver;

	public Transform horse;

	public Transform cameraPivotParent;

	public Transform archer;

	public GameObject mainCamera;

	/// <summary>
	/// Rotation for the current frame in degrees, recomputed from the rotate stick in Update.
	/// </summary>
	public Vector2 camRotation = new Vector2(0, 0);

	private bool isEnabled;

	public bool moving = false;

	public Vector3 acceleration = Vector3.zero;

	[NonSerialized]
	public static float myTimer;

	public virtual void Start()
	{
		minutes = 0;
		seconds = 0;
		fraction = 0;
		myTimer = 10;
		startFireSound = true;
		deathAnim.wrapMode = WrapMode.Loop;
		thisTransform = GetComponent(typeof(Transform)) as Transform;
		character = GetComponent(typeof(CharacterController)) as CharacterController;
		// If no object named PlayerSpawn exists, the player keeps its scene position.
		GameObject startPos = GameObject.Find("PlayerSpawn");
		if (startPos) thisTransform.position = startPos.transform.position; // Sets players position to that matching spawn object
		// Setting layer no for oneLeg
		GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponForwAnim.name].layer = 21;
		// Each clip gets its own layer number here and below; the getHit (79) and die2 (80) layers
		// set in Update sit above all of them.
		GameObject.Find("ArcherPlayer").animation[runPlayerWithSwordForwAnim.name].layer = 22;
		GameObject.Find("ArcherPlayer").animation[runPlayerWithBowForwAnim.name].layer = 23;
		GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponBackAnim.name].layer = 24;
		GameObject.Find("ArcherPlayer").animation[runPlayerWithSwordBackAnim.name].layer = 25;
		GameObject.Find("ArcherPlayer").animation[runPlayerWithBowBackAnim.name].layer = 26;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim1.name].layer = 27;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim2.name].layer = 28;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim1.name].layer = 29;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim2.name].layer = 30;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].layer = 31;
		GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponRightAnim.name].layer = 32;
		GameObject.Find("ArcherPlayer").animation[runPlayerWithSwordRightAnim.name].layer = 33;
		GameObject.Find("ArcherPlayer").animation[runPlayerWithBowRightAnim.name].layer = 34;
		GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponLeftAnim.name].layer = 35;
		GameObject.Find("ArcherPlayer").animation[runPlayerWithSwordLeftAnim.name].layer = 36;
		GameObject.Find("ArcherPlayer").animation[runPlayerWithBowLeftAnim.name].layer = 37;
		GameObject.Find("ArcherPlayer").animation[idlePlayerWithoutWeaponAnim.name].layer = 38;
		GameObject.Find("ArcherPlayer").animation[idlePlayerWithSwordAnim.name].layer = 39;
		GameObject.Find("ArcherPlayer").animation[idlePlayerWithBowAnim.name].layer = 40;
		GameObject.Find("ArcherPlayer").animation[jumpPlayerWithoutWeaponAnim.name].layer = 41;
		GameObject.Find("ArcherPlayer").animation[playerwalkAnim.name].layer = 62;
		
		// Setting layer no for two legs
		GameObject.Find("horseSaddle").animation[HorseGetOnAnim.name].layer = 42;
		GameObject.Find("horseSaddle").animation[HorseGetOffAnim.name].layer = 43;
		GameObject.Find("horseSaddle").animation[HorseIdleAnim.name].layer = 44;
		GameObject.Find("horseSaddle").animation[HorseRunAnim.name].layer = 45;
		GameObject.Find("horseSaddle").animation[HorseLeftTurnAnim.name].layer = 46;
		GameObject.Find("horseSaddle").animation[HorseRightTurnAnim.name].layer = 47;
		GameObject.Find("horseSaddle").animation[HorseJumpAnim.name].layer = 48;
		GameObject.Find("horseSaddle").animation[HorseAttackWithBowAnim.name].layer = 49;
		
		// The two-leg jump pair is split across both objects: 60 on the saddle, 61 on the rider.
		GameObject.Find("horseSaddle").animation[Horsetwolegjump.name].layer = 60;
		GameObject.Find("ArcherPlayer").animation[playertwoleghorseAnim.name].layer = 61;
		
		// Rider clips used while mounted live on ArcherPlayer at layers 50 to 59.
		GameObject.Find("ArcherPlayer").animation[PlayerGetOnAnim.name].layer = 50;
		GameObject.Find("ArcherPlayer").animation[PlayerGetOffAnim.name].layer = 51;
		GameObject.Find("ArcherPlayer").animation[PlayerIdleAnim.name].layer = 52;
		GameObject.Find("ArcherPlayer").animation[PlayerRunAnim.name].layer = 53;
		GameObject.Find("ArcherPlayer").animation[PlayerRunSwordAnim.name].layer = 54;
		GameObject.Find("ArcherPlayer").animation[PlayerRunBowAnim.name].layer = 55;
		GameObject.Find("ArcherPlayer").animation[PlayerLeftTurnAnim.name].layer = 56;
		GameObject.Find("ArcherPlayer").animation[PlayerRightTurnAnim.name].layer = 57;
		GameObject.Find("ArcherPlayer").animation[PlayerJumpAnim.name].layer = 58;
		GameObject.Find("ArcherPlayer").animation[PlayerAttackWithBowAnim.name].layer = 59;
		
		// Records the main camera's starting world pose; Camera.main requires a camera tagged
		// MainCamera.
		cameraArcherPosition = Camera.main.transform.position;
		cameraArcherRotation = Camera.main.transform.rotation;
		cameraHorseRotation.eulerAngles = new Vector3(0, 0, 0);
	}

	/// <summary>
	/// Hides both joysticks and disables this component, which stops Unity calling its Update and
	/// OnGUI.
	/// </summary>
	public virtual void OnEndGame()
	{
		// Remove our joysticks from screen
		moveJoystick.Disable();
		rotateJoystick.Disable();
		enabled = false;
	}

	
	public virtual void Update()
	{	
		// FireButton_L2.MAX_HEALTH gates everything; at zero or below, only the generic idle clip
		// at the end is cross-faded each frame.
		if (FireButton_L2.MAX_HEALTH > 0)
		{
			// The three weapon checks are independent, so if more than one flag is true, the last
			// matching block decides what is visible.
			if (FireButton_L2.noWeaponSelected)
			{
				sword.gameObject.SetActive(false);
				bow.gameObject.SetActive(false);	
				quiver.gameObject.SetActive(false);
			}
			if (FireButton_L2.swordSelected)
			{
				sword.gameObject.SetActive(true);
				bow.gameObject.SetActive(false);
				quiver.gameObject.SetActive(false);
			}
			if (FireButton_L2.bowSelected)
			{
				sword.gameObject.SetActive(false);
				bow.gameObject.SetActive(true);
				quiver.gameObject.SetActive(true);
			}
			// Mounted: the archer is parented to a spine bone of the horse so it follows the
			// horse's animation, and the camera gets a fixed mounted local offset, re-applied
			// every frame.
			if (FireButton_L2.enableHorse)
			{
				if (FireButton_L2.getOn)
				{
					GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerGetOnAnim.name,0.5f,PlayMode.StopAll);
					GameObject.Find("horseSaddle").animation.CrossFade(HorseGetOnAnim.name,0.5f,PlayMode.StopAll);
				}
				horse.Find("horseSaddle").renderer.enabled = true;
				archer.parent = horse.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1");
				mainCamera.transform.localPosition = new Vector3(0.8248644f,1.478552f,-4.059288f);
				mainCamera.transform.localEulerAngles = new Vector3(3,0,0);
			}
			else
			{
				if (FireButton_L2.getOff)
					print("FireButton.getOff");
				// Dismounted: the archer goes back under cameraPivotParent and the camera takes
				// the on-foot offset.
				archer.parent = cameraPivotParent;
				mainCamera.transform.localPosition = new Vector3(0.8248644f,0.703126f,-2.907867f);
				mainCamera.transform.localEulerAngles = new Vector3(0,0,0);
			}
			// Handles rotation of the player and camera separately
			if (character.isGrounded)
			{
				// Example: stick (0.5, -0.2), rotationSpeed (50, 25) and deltaTime 0.02 give a
				// world-space yaw of 0.5 degrees and a pivot pitch of the negated y, +0.1 degrees.
				camRotation = rotateJoystick.position;
				camRotation.x = camRotation.x*rotationSpeed.x;
				camRotation.y = camRotation.y*rotationSpeed.y;
				camRotation *= Time.deltaTime;
				thisTransform.Rotate(0, camRotation.x, 0, Space.World);
				cameraPivot.Rotate(-camRotation.y, 0, 0);
			}
			// With fire selected, the player can still turn but skips movement, gravity, camera
			// push and animation for this frame.
			if (FireButton_L2.fireSelected)
				return;
			// This handles the actual movement, using the position of our joystick to move our character
			Vector3 desiredMove;
			// Input is turned into world space by the body's rotation, then flattened and
			// normalized, so any non-zero tilt has unit length and speed comes only from the
			// multipliers below; a zero vector stays zero.
			if (Application.platform == RuntimePlatform.WindowsEditor)
				desiredMove = thisTransform.TransformDirection(new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")));
			else
				desiredMove = thisTransform.TransformDirection(new Vector3(moveJoystick.position.x, 0, moveJoystick.position.y));
			desiredMove.y = 0;
			desiredMove.Normalize();
			// Setup up our push values
			Vector3 push = Vector3.zero;
			Vector2 absJoyPos;
			// Determing the absolute position of our joystick
			if (Application.platform == RuntimePlatform.WindowsEditor)
				absJoyPos = new Vector2(Mathf.Abs(Input.GetAxis("Horizontal")), Mathf.Abs(Input.GetAxis("Vertical")));
			else
				absJoyPos = new Vector2(Mathf.Abs(moveJoystick.position.x), Mathf.Abs(moveJoystick.position.y));
			// A centred stick restarts the 10-second walk phase.
			if (absJoyPos.x == 0 && absJoyPos.y == 0)
				resettimer();
			

				// Full diagonal means both absolute axes are exactly 1. Below 0 the player runs
				// and above 0 walks; at exactly 0 neither branch scales desiredMove. Equal axes
				// fail both comparisons below, so this case also reaches the final else.
				if (absJoyPos.x == 1 && absJoyPos.y == 1)
				{
				
					myTimer -=  Time.deltaTime;
				if (!(myTimer >= 0))
				{
						print("run");
					desiredMove *= forwardSpeed*1.5F;
					if (!FireButton_L2.jump)
					{
						if (!FireButton_L2.enableHorse)
							PlayerRunDiagonal();
						else
							HorseRunDiagonal();
					}
				}else if (!(myTimer <= 0)){
						print("walk");
				desiredMove *= forwardSpeed*1;
					if (!FireButton_L2.jump)
					{
						if (!FireButton_L2.enableHorse)
							PlayerwalkDiagonal();
						else
							HorsewalkDiagonal();
					}
				}
				}
				// Vertical dominates when |y| > |x|. A positive stick y or Vertical axis counts as
				// forward and anything else as backward; both use the same countdown and
				// forwardSpeed.
				if (!(absJoyPos.y <= absJoyPos.x))
				{
					if (moveJoystick.position.y > 0 || Input.GetAxis("Vertical") > 0)
					{
					myTimer -=  Time.deltaTime;
					if (!(myTimer >= 0))
					{
						print("run");
						desiredMove *= forwardSpeed*1.5F;
						if (!FireButton_L2.enableHorse)
							RunForward();
						else
							RunForwardWithHorse();
					}else if (!(myTimer <= 0)){
						print("walk");
						desiredMove *= forwardSpeed * 1;
						if (!FireButton_L2.enableHorse)
							playerwalkforward();
						else
							horsewalkforward();
					}
					}
					else
					{
					myTimer -=  Time.deltaTime;
					if (!(myTimer >= 0))
					{
						desiredMove *= forwardSpeed*1.5F;
						if (!FireButton_L2.enableHorse)
							RunBackward();
						else
							RunBackwardWithHorse();
					}
					else if (!(myTimer <= 0)){
					desiredMove *= forwardSpeed * 1;
						if (!FireButton_L2.enableHorse)
							playerwalkbackward();
						else
							horsewalkbackward();
					}
					}
					
				}
				else if (!(absJoyPos.y >= absJoyPos.x))
				{
					// Horizontal dominates when |x| > |y|. Positive x calls RunLeft and otherwise
					// RunRight; speed scales with |x| and ignores the countdown.
					if (moveJoystick.position.x > 0 || Input.GetAxis("Horizontal") > 0)
					{
						if (!FireButton_L2.enableHorse)
							RunLeft();
						else
							RunLeftWithHorse();
					}
					else
					{
						
						if (!FireButton_L2.enableHorse)
							RunRight();
						else
							RunRightWithHorse();
					}
					desiredMove *= sidestepSpeed * absJoyPos.x;
					// Target offset for the camera pivot, opposite the sideways input: the
					// Horizontal axis if it is non-zero, otherwise half the stick x, so stick x
					// 0.8 gives -0.4.
					push.x = Input.GetAxis("Horizontal") == 0?-moveJoystick.position.x * 0.5F:-Input.GetAxis("Horizontal");
				}
			else
			{
				// Reached when |x| equals |y|, including a centred stick.
				if (!FireButton_L2.enableHorse)
				{
					if (!(GameController_L2.MAX_HEALTH <= 0))
					{
						// A hit plays getHit on layer 79 at 0.6 speed unless shoot is playing;
						// otherwise idle plays only while FireButton_L2.playIdleNow is set.
						if (EnemyProjectile_L2.playerHit && !GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot"))
						{
							GameObject.Find("ArcherPlayer").animation["getHit"].layer = 79;
							GameObject.Find("ArcherPlayer").animation["getHit"].speed = 0.6F;
							GameObject.Find("ArcherPlayer").animation.CrossFade("getHit",0.5f,PlayMode.StopAll);
						}
						else if (FireButton_L2.playIdleNow)
							GameObject.Find("ArcherPlayer").animation.CrossFade(idlePlayerAnim.name,0.2f,PlayMode.StopAll);
					}
					else
					{
						// Death plays die2 on layer 80 at 0.7 speed and schedules timeScale0 2
						// seconds later; a new Invoke is queued on each frame this branch is
						// reached.
						GameObject.Find("ArcherPlayer").animation["die2"].speed = 0.7F;
						GameObject.Find("ArcherPlayer").animation["die2"].layer= 80;	
						GameObject.Find("ArcherPlayer").animation.CrossFade("die2",0.2f,PlayMode.StopAll);
						Invoke("timeScale0",2);
					}
				}
				else
				{
					// Mounted and not getting on: rider and horse return to idle together.
					if (!FireButton_L2.getOn)
					{
						archer.animation.CrossFade(PlayerIdleAnim.name,0.5f,PlayMode.StopAll);
						GameObject.Find("horseSaddle").animation.CrossFade(HorseIdleAnim.name,0.5f,PlayMode.StopAll);
					}
					
				}
			}
			// Extra downwards push when in air
			if(!character.isGrounded)
			{
				// Fall speed accumulates only in the air: with gravity -9.81 and deltaTime 0.02,
				// velocity.y drops by about 0.196 per frame.
				velocity.y += Physics.gravity.y * Time.deltaTime;
				push.z = -jumpSpeed * 0.25F;
				// With the default 0.25, a quarter of the horizontal steering remains while
				// airborne.
				desiredMove.x *= inAirMultiplier;
				desiredMove.z *= inAirMultiplier;
			}
			desiredMove += velocity;
			// A full gravity vector is added every frame, grounded or not, so Move always presses
			// downward; isGrounded reports contact below during that Move.
			desiredMove += Physics.gravity;
			// Converts units per second into this frame's displacement.
			desiredMove *= Time.deltaTime;
			// Move our character!
			character.Move(desiredMove);
			// Landing clears the accumulated fall speed, so the next fall starts from zero.
			if (character.isGrounded)
				velocity = Vector3.zero;
			
			//camera move
			Vector3 cameraNewLocalPos = cameraPivot.localPosition;
			cameraNewLocalPos.x = Mathf.SmoothDamp(cameraNewLocalPos.x, push.x, ref cameraVelocity.x, 0.3F);	// X damps towards push.x
			cameraNewLocalPos.z = Mathf.SmoothDamp(cameraNewLocalPos.z, push.z, ref cameraVelocity.z, 0.5F);	// Z damps towards push.z
			// With push at zero, both axes glide back to 0, x in roughly 0.3 s and z in roughly
			// 0.5 s.
			cameraPivot.localPosition = cameraNewLocalPos;
			// Animate
			if (FireButton_L2.jump)
			{
				// Jump clips are cross-faded after the movement clips, so they take over this
				// frame. Mounted, any stick input picks the running jump and a centred stick the
				// two-leg clips.
				if (!FireButton_L2.enableHorse)
					GameObject.Find("ArcherPlayer").animation.CrossFade(jumpPlayerWithoutWeaponAnim.name, 0.5f,PlayMode.StopAll);
				else
				{
					if ((absJoyPos.x > 0 || absJoyPos.y > 0))
					{
						GameObject.Find("horseSaddle").animation.CrossFade(HorseJumpAnim.name,0.5f,PlayMode.StopAll);
						GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerJumpAnim.name,0.5f,PlayMode.StopAll);
					}
					else if (absJoyPos.x == 0 && absJoyPos.y == 0)
					{
						GameObject.Find("horseSaddle").animation.CrossFade(Horsetwolegjump.name,0.5f,PlayMode.StopAll);
						GameObject.Find("ArcherPlayer").animation.CrossFade(playertwoleghorseAnim.name,0.5f,PlayMode.StopAll);
					}
				}
			}

		}
		else
			GameObject.Find("ArcherPlayer").animation.CrossFade("idle",0.5f,PlayMode.StopAll);
	}
	
	/// <summary>
	/// Picks the rider clip by weapon flag in the order sword, bow, none; if no flag is set,
	/// nothing starts.
	/// </summary>
	public virtual void RunForward ()
	{
		if (FireButton_L2.swordSelected)
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordForwAnim.name,0.5f,PlayMode.StopAll);
		else if (FireButton_L2.bowSelected)
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowForwAnim.name,0.5f,PlayMode.StopAll);
		else if (FireButton_L2.noWeaponSelected)
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponForwAnim.name,0.5f,PlayMode.StopAll);
	}
	
	/// <summary>
	/// The horse always runs; only the rider's clip follows the weapon, and nothing plays if no
	/// weapon flag is set.
	/// </summary>
	public virtual void RunForwardWithHorse ()
	{
		if (FireButton_L2.swordSelected)
		{
			GameObject.Find("horseSaddle").animation.CrossFade(HorseRunAnim.name,0.5f,PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunSwordAnim.name,0.5f,PlayMode.StopAll);
		}
		
		else if (FireButton_L2.bowSelected)
		{
			GameObject.Find("horseSaddle").animation.CrossFade(HorseRunAnim.name,0.5f,PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name,0.5f,PlayMode.StopAll);
		}
		else if (FireButton_L2.noWeaponSelected)
		{
			GameObject.Find("horseSaddle").animation.CrossFade(HorseRunAnim.name,0.5f,PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name,0.5f,PlayMode.StopAll);
		}
	}
	
	public virtual void RunBackward ()
	{
		if (FireButton_L2.swordSelected)
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordBackAnim.name,0.5f,PlayMode.StopAll);
		else if (FireButton_L2.bowSelected)
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowBackAnim.name,0.5f,PlayMode.StopAll);
		else if (FireButton_L2.noWeaponSelected)
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponBackAnim.name,0.5f,PlayMode.StopAll);
	}
	
	/// <summary>
	/// Plays the same clips as RunForwardWithHorse; the backward direction comes only from the
	/// movement vector.
	/// </summary>
	public virtual void RunBackwardWithHorse ()
	{
		if (FireButton_L2.swordSelected)
		{
			GameObject.Find("horseSaddle").animation.CrossFade(HorseRunAnim.name,0.5f,PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunSwordAnim.name,0.5f,PlayMode.StopAll);
		}
		else if (FireButton_L2.bowSelected)
		{
			GameObject.Find("horseSaddle").animation.CrossFade(HorseRunAnim.name,0.5f,PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name,0.5f,PlayMode.StopAll);
		}
		else if (FireButton_L2.noWeaponSelected)
		{
			GameObject.Find("horseSaddle").animation.CrossFade(HorseRunAnim.name,0.5f,PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name,0.5f,PlayMode.StopAll);
		}
	}
	
	/// <summary>
	/// Called for positive x and plays the clips whose fields say Right; the unarmed case uses
	/// Play, which switches at once without a blend.
	/// </summary>
	public virtual void RunLeft ()
	{
		if (FireButton_L2.swordSelected)
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordRightAnim.name,0.5f,PlayMode.StopAll);
		else if (FireButton_L2.bowSelected)
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowRightAnim.name,0.5f,PlayMode.StopAll);
		else if (FireButton_L2.noWeaponSelected)
			GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponRightAnim.name,PlayMode.StopAll);
	}
	
	/// <summary>
	/// Called for positive x while mounted and uses the right-turn clips.
	/// </summary>
	public virtual void RunLeftWithHorse ()
	{
		GameObject.Find("horseSaddle").animation.CrossFade(HorseRightTurnAnim.name,0.5f,PlayMode.StopAll);
		GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRightTurnAnim.name,0.5f,PlayMode.StopAll);
		
	}
	
	/// <summary>
	/// Called for non-positive x and plays the clips whose fields say Left.
	/// </summary>
	public virtual void RunRight ()
	{
		if (FireButton_L2.swordSelected)
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordLeftAnim.name,0.5f,PlayMode.StopAll);
		else if (FireButton_L2.bowSelected)
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowLeftAnim.name,0.5f,PlayMode.StopAll);
		else if (FireButton_L2.noWeaponSelected)
			GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponLeftAnim.name,PlayMode.StopAll);
	}
	
	public virtual void RunRightWithHorse ()
	{
		GameObject.Find("horseSaddle").animation.CrossFade(HorseLeftTurnAnim.name,0.5f,PlayMode.StopAll);
		GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerLeftTurnAnim.name,0.5f,PlayMode.StopAll);
	}
	
	/// <summary>
	/// On foot, forward and backward walking share playerwalkAnim.
	/// </summary>
	public virtual void playerwalkforward()
	{
		GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name,0.5f,PlayMode.StopAll);
	}
	public virtual void horsewalkforward()
	{
		GameObject.Find("horseSaddle").animation.CrossFade(horsewalkAnim.name,0.5f,PlayMode.StopAll);
	}
	
	public virtual void playerwalkbackward()
	{
		GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name,0.5f,PlayMode.StopAll);
	}
	public virtual void horsewalkbackward()
	{
		GameObject.Find("horseSaddle").animation.CrossFade(horsewalkAnim.name,0.5f,PlayMode.StopAll);
	}
	
	/// <summary>
	/// The diagonal helpers use Play instead of CrossFade; the unarmed forward clip is used
	/// whatever weapon is selected.
	/// </summary>
	public virtual void PlayerRunDiagonal ()
	{
		GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponForwAnim.name,PlayMode.StopAll);
	}
	
	public virtual void HorseRunDiagonal ()
	{
		GameObject.Find("horseSaddle").animation.Play(HorseRunAnim.name,PlayMode.StopAll);
		GameObject.Find("ArcherPlayer").animation.Play(PlayerRunAnim.name,PlayMode.StopAll);
	}
	
		public virtual void PlayerwalkDiagonal ()
	{
		GameObject.Find("ArcherPlayer").animation.Play(playerwalkAnim.name,PlayMode.StopAll);
	}
	
	/// <summary>
	/// While walking mounted, the rider stays on PlayerRunAnim.
	/// </summary>
	public virtual void HorsewalkDiagonal ()
	{
		GameObject.Find("horseSaddle").animation.Play(horsewalkAnim.name,PlayMode.StopAll);
		GameObject.Find("ArcherPlayer").animation.Play(PlayerRunAnim.name,PlayMode.StopAll);
	}
	
	private string textTime;
	
	private int minutes = 0;
	private int seconds = 0;
	private int fraction = 0;
	
	/// <summary>
	/// Only reads myTimer. Example: 7.25 gives minutes 0, seconds 7, fraction 25 and the text
	/// 00:07:25. At 0 or below, the old parts are kept, so the text holds the last positive reading
	/// until resettimer clears it.
	/// </summary>
	public virtual void OnGUI()
	{	
		if (!(myTimer <= 0))
		{
		minutes = (int)(myTimer/60);
		seconds = (int)myTimer % 60;
		fraction = (int)(myTimer*100) % 100;
		}

		textTime = string.Format("{0:00}:{1:00}:{2:00}",minutes,seconds,fraction);
	}
	/// <summary>
	/// Clears the display parts and restores the 10-second walk phase; Update calls it whenever the
	/// stick is centred.
	/// </summary>
	public virtual void resettimer()
	{
		minutes = 0;
		seconds = 0;
		fraction = 0;
		myTimer = 10;
	}
	
	/// <summary>
	/// Hides the horse's saddle mesh and returns the rider to the on-foot idle clip.
	/// </summary>
	public virtual void PlayIdleAndHideHorse ()
	{
		horse.Find("horseSaddle").renderer.enabled = false;
		GameObject.Find("ArcherPlayer").animation.CrossFade(idlePlayerAnim.name,0.2f,PlayMode.StopAll);
	}
	
	/// <summary>
	/// Sets GameController_L2.onDeath and stops scaled time, so deltaTime becomes 0 and movement
	/// and the countdown halt.
	/// </summary>
	public virtual void timeScale0()
	{
		GameController_L2.onDeath = true;
		Time.timeScale = 0;
	}
}
