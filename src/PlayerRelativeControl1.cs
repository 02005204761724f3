/*
 * Moves a CharacterController-based player from two on-screen joysticks (or the keyboard axes in
 * the Windows editor) and picks animation clips for the archer and, when mounted, the horse. Each
 * Update reads static flags on FireButton1 (health, weapon, horse, jump, fire) to show weapon
 * objects and reparent the archer. It then rotates from rotateJoystick, moves from moveJoystick
 * and plays a matching clip. A static countdown, myTimer, runs while the stick is held and resets
 * when it is released: above zero the player walks, below zero it runs at 1.5x speed. Start must
 * run first, since it caches components and assigns animation layers.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerRelativeControl1 : MonoBehaviour
{
	/// <summary>
	/// Its position drives translation off the Windows editor, but its x and y signs are also
	/// checked on every platform to choose the direction branch.
	/// </summary>
	public Joystick1 moveJoystick;
	/// <summary>
	/// Its position is scaled by rotationSpeed each grounded frame to yaw the body and pitch
	/// cameraPivot.
	/// </summary>
	public Joystick1 rotateJoystick;
	/// <summary>
	/// Pitched by the rotate stick's y; its local x and z are smoothed toward a per-frame camera
	/// target at the end of Update.
	/// </summary>
	public Transform cameraPivot;
	public float forwardSpeed;
	public float backwardSpeed;
	public float sidestepSpeed;
	public float jumpSpeed;
	/// <summary>
	/// Scales the horizontal part of moveDirection while the controller is not grounded, so
	/// steering in the air is weaker.
	/// </summary>
	public float inAirMultiplier;
	/// <summary>
	/// Degrees per second per unit of stick deflection: x is yaw, y is pitch.
	/// </summary>
	public Vector2 rotationSpeed;
	public Vector2 absJoyPos;
	private Transform thisTransform;
	private CharacterController character;
	/// <summary>
	/// SmoothDamp keeps its running velocity here, so it must persist between frames; only x and z
	/// are used.
	/// </summary>
	private Vector3 cameraVelocity;
	/// <summary>
	/// Vertical speed accumulated from gravity while airborne, cleared once Move leaves the
	/// controller grounded.
	/// </summary>
	private Vector3 velocity;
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
	/// <summary>
	/// Holds the rotation applied in the current frame, in degrees, after scaling by speed and
	/// deltaTime.
	/// </summary>
	public Vector2 camRotation;
	private bool isEnabled;
	public bool moving;
	public Vector3 acceleration;
	[NonSerialized]
	public static float myTimer;
	private string textTime;
	private int minutes;
	private int seconds;
	private int fraction;
	/// <summary>
	/// Its Animation component must contain every Horse* clip, because Start indexes the states by
	/// clip name.
	/// </summary>
	public GameObject horseGameObject;

	/// <summary>
	/// Inspector-serialized values replace these defaults when the component is loaded.
	/// </summary>
	public PlayerRelativeControl1()
	{
		forwardSpeed = 1f;
		backwardSpeed = 1f;
		sidestepSpeed = 1f;
		jumpSpeed = 8f;
		inAirMultiplier = 0.25f;
		rotationSpeed = new Vector2(50f, 25f);
		acceleration = Vector3.zero;
	}

	public virtual void Start()
	{
		minutes = 0;
		seconds = 0;
		fraction = 0;
		myTimer = 10f;
		startFireSound = true;
		// Makes the death clip repeat until another clip replaces it.
		deathAnim.wrapMode = WrapMode.Loop;
		thisTransform = (Transform)this.GetComponent(typeof(Transform));
		character = (CharacterController)this.GetComponent(typeof(CharacterController));
		// The spawn object is optional; without it the player keeps its scene position.
		GameObject spawnPoint = GameObject.Find("PlayerSpawn");
		if (spawnPoint)
		{
			thisTransform.position = spawnPoint.transform.position;
		}
		// GameObject.Find returns null if no ArcherPlayer exists, and the indexing below would
		// then throw; each clip must also exist as a state in that Animation component.
		GameObject archerPlayer = GameObject.Find("ArcherPlayer");
		// Each clip gets its own layer: 21–41, 50–59, 61 and 62 on the archer, 42–49 and 60 on the
		// horse. Where clips overlap during a cross-fade, higher layers take weight first.
		archerPlayer.animation[runPlayerWithoutWeaponForwAnim.name].layer = 21;
		archerPlayer.animation[runPlayerWithSwordForwAnim.name].layer = 22;
		archerPlayer.animation[runPlayerWithBowForwAnim.name].layer = 23;
		archerPlayer.animation[runPlayerWithoutWeaponBackAnim.name].layer = 24;
		archerPlayer.animation[runPlayerWithSwordBackAnim.name].layer = 25;
		archerPlayer.animation[runPlayerWithBowBackAnim.name].layer = 26;
		archerPlayer.animation[attackPlayerWithoutWeaponAnim1.name].layer = 27;
		archerPlayer.animation[attackPlayerWithoutWeaponAnim2.name].layer = 28;
		archerPlayer.animation[attackPlayerWithSwordAnim1.name].layer = 29;
		archerPlayer.animation[attackPlayerWithSwordAnim2.name].layer = 30;
		archerPlayer.animation[attackPlayerWithBowAnim.name].layer = 31;
		archerPlayer.animation[runPlayerWithoutWeaponRightAnim.name].layer = 32;
		archerPlayer.animation[runPlayerWithSwordRightAnim.name].layer = 33;
		archerPlayer.animation[runPlayerWithBowRightAnim.name].layer = 34;
		archerPlayer.animation[runPlayerWithoutWeaponLeftAnim.name].layer = 35;
		archerPlayer.animation[runPlayerWithSwordLeftAnim.name].layer = 36;
		archerPlayer.animation[runPlayerWithBowLeftAnim.name].layer = 37;
		archerPlayer.animation[idlePlayerWithoutWeaponAnim.name].layer = 38;
		archerPlayer.animation[idlePlayerWithSwordAnim.name].layer = 39;
		archerPlayer.animation[idlePlayerWithBowAnim.name].layer = 40;
		archerPlayer.animation[jumpPlayerWithoutWeaponAnim.name].layer = 41;
		archerPlayer.animation[playerwalkAnim.name].layer = 62;
		horseGameObject.animation[HorseGetOnAnim.name].layer = 42;
		horseGameObject.animation[HorseGetOffAnim.name].layer = 43;
		horseGameObject.animation[HorseIdleAnim.name].layer = 44;
		horseGameObject.animation[HorseRunAnim.name].layer = 45;
		horseGameObject.animation[HorseLeftTurnAnim.name].layer = 46;
		horseGameObject.animation[HorseRightTurnAnim.name].layer = 47;
		horseGameObject.animation[HorseJumpAnim.name].layer = 48;
		horseGameObject.animation[HorseAttackWithBowAnim.name].layer = 49;
		horseGameObject.animation[Horsetwolegjump.name].layer = 60;
		archerPlayer.animation[playertwoleghorseAnim.name].layer = 61;
		archerPlayer.animation[PlayerGetOnAnim.name].layer = 50;
		archerPlayer.animation[PlayerGetOffAnim.name].layer = 51;
		archerPlayer.animation[PlayerIdleAnim.name].layer = 52;
		archerPlayer.animation[PlayerRunAnim.name].layer = 53;
		archerPlayer.animation[PlayerRunSwordAnim.name].layer = 54;
		archerPlayer.animation[PlayerRunBowAnim.name].layer = 55;
		archerPlayer.animation[PlayerLeftTurnAnim.name].layer = 56;
		archerPlayer.animation[PlayerRightTurnAnim.name].layer = 57;
		archerPlayer.animation[PlayerJumpAnim.name].layer = 58;
		archerPlayer.animation[PlayerAttackWithBowAnim.name].layer = 59;
	}

	/// <summary>
	/// Disables both joysticks and this component, so Update stops running.
	/// </summary>
	public virtual void OnEndGame()
	{
		moveJoystick.Disable();
		rotateJoystick.Disable();
		this.enabled = false;
	}

	public virtual void Update()
	{
		// While health is above zero, the full control path runs; otherwise the else branch holds
		// the swordStance clip every frame and nothing moves.
		if (!(FireButton1.MAX_HEALTH <= 0f))
		{
			// This idle cross-fade can be replaced later in the same frame by a movement clip,
			// because each later CrossFade with StopAll overrides it.
			if (FireButton1.fireAllowed && !GameObject.Find("ArcherPlayer").animation.IsPlaying("getHit"))
			{
				GameObject.Find("ArcherPlayer").animation.CrossFade(idlePlayerAnim.name, 0.2f, PlayMode.StopAll);
			}
			// The three weapon flags are tested independently, so if several are set the last
			// matching block (bow) decides what is visible.
			if (FireButton1.noWeaponSelected)
			{
				sword.gameObject.SetActive(false);
				bow.gameObject.SetActive(false);
				quiver.gameObject.SetActive(false);
			}
			if (FireButton1.swordSelected)
			{
				sword.gameObject.SetActive(true);
				bow.gameObject.SetActive(false);
				quiver.gameObject.SetActive(false);
			}
			if (FireButton1.bowSelected)
			{
				sword.gameObject.SetActive(false);
				bow.gameObject.SetActive(true);
				quiver.gameObject.SetActive(true);
			}
			// Mounted: the archer is parented under a spine bone of the horse so that it follows
			// the horse's rig.
			if (FireButton1.enableHorse)
			{
				horse.Find("horseSaddle").renderer.enabled = true;
				archer.parent = horse.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1");
			}
			else
			{
				// The dismount clips restart their cross-fade every frame while getOff stays set;
				// the archer always returns under cameraPivotParent.
				if (FireButton1.getOff)
				{
					GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerGetOffAnim.name, 0.5f, PlayMode.StopAll);
					horseGameObject.animation.CrossFade(HorseGetOffAnim.name, 0.5f, PlayMode.StopAll);
				}
				archer.parent = cameraPivotParent;
			}
			// Returns before rotation and Move, so no gravity or movement is applied in a frame
			// where fire is selected.
			if (FireButton1.fireSelected)
			{
				return;
			}
			// Example: rotate stick (0.5, -1), speed (50, 25), deltaTime 0.02 gives 0.5° of world
			// yaw and a pivot pitch of +0.5°.
			if (character.isGrounded)
			{
				camRotation = rotateJoystick.position;
				camRotation.x *= rotationSpeed.x;
				camRotation.y *= rotationSpeed.y;
				camRotation *= Time.deltaTime;
				thisTransform.Rotate(0f, camRotation.x, 0f, Space.World);
				cameraPivot.Rotate(-camRotation.y, 0f, 0f);
			}
			Vector3 moveDirection;
			// The Windows editor reads keyboard axes; other platforms read the move joystick.
			if (Application.platform == RuntimePlatform.WindowsEditor)
			{
				moveDirection = thisTransform.TransformDirection(new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical")));
			}
			else
			{
				moveDirection = thisTransform.TransformDirection(new Vector3(moveJoystick.position.x, 0f, moveJoystick.position.y));
			}
			// Flattened and normalized, so a diagonal is not faster than a straight push; the
			// speed multipliers below then set the length, and a zero vector stays zero.
			moveDirection.y = 0f;
			moveDirection.Normalize();
			Vector3 cameraTarget = Vector3.zero;
			Vector2 absJoystick;
			if (Application.platform == RuntimePlatform.WindowsEditor)
			{
				absJoystick = new Vector2(Mathf.Abs(Input.GetAxis("Horizontal")), Mathf.Abs(Input.GetAxis("Vertical")));
			}
			else
			{
				absJoystick = new Vector2(Mathf.Abs(moveJoystick.position.x), Mathf.Abs(moveJoystick.position.y));
			}
			// Releasing the stick restarts the 10-second walk period.
			if (absJoystick.x == 0f && absJoystick.y == 0f)
			{
				resettimer();
			}
			// Only a full diagonal (both magnitudes exactly 1) takes this path. Because the
			// magnitudes are equal, neither direction branch below runs, and the idle branch is
			// also reached.
			if (absJoystick.x == 1f && absJoystick.y == 1f)
			{
				myTimer -= Time.deltaTime;
				// Negative timer means run. Exactly zero matches neither branch, so the vector
				// stays unit length and no clip is started.
				if (!(myTimer >= 0f))
				{
					print("run");
					moveDirection *= forwardSpeed * 1.5f;
					if (!FireButton1.jump)
					{
						if (!FireButton1.enableHorse)
						{
							PlayerRunDiagonal();
						}
						else
						{
							HorseRunDiagonal();
						}
					}
				}
				else if (!(myTimer <= 0f))
				{
					moveDirection *= forwardSpeed * 1f;
					if (!FireButton1.jump)
					{
						if (!FireButton1.enableHorse)
						{
							PlayerwalkDiagonal();
						}
						else
						{
							HorsewalkDiagonal();
						}
					}
				}
			}
			// Vertical dominates, e.g. stick (0.3, 0.8); the timer drops by deltaTime for each
			// frame held, so at 60 fps the switch to running comes after about 600 frames.
			if (!(absJoystick.y <= absJoystick.x))
			{
				// Forward if either input source is positive, whatever the platform.
				if (moveJoystick.position.y > 0f || !(Input.GetAxis("Vertical") <= 0f))
				{
					myTimer -= Time.deltaTime;
					if (!(myTimer >= 0f))
					{
						print("run");
						moveDirection *= forwardSpeed * 1.5f;
						if (!FireButton1.enableHorse)
						{
							RunForward();
						}
						else
						{
							RunForwardWithHorse();
						}
					}
					else if (!(myTimer <= 0f))
					{
						print("walk");
						moveDirection *= forwardSpeed * 1f;
						if (!FireButton1.enableHorse)
						{
							playerwalkforward();
						}
						else
						{
							horsewalkforward();
						}
					}
				}
				else
				{
					// Backward uses the same timer rule with backwardSpeed.
					myTimer -= Time.deltaTime;
					if (!(myTimer >= 0f))
					{
						moveDirection *= backwardSpeed * 1.5f;
						if (!FireButton1.enableHorse)
						{
							RunBackward();
						}
						else
						{
							RunBackwardWithHorse();
						}
					}
					else if (!(myTimer <= 0f))
					{
						moveDirection *= backwardSpeed * 1f;
						if (!FireButton1.enableHorse)
						{
							playerwalkbackward();
						}
						else
						{
							horsewalkbackward();
						}
					}
				}
			}
			else if (!(absJoystick.y >= absJoystick.x))
			{
				// A positive x (stick to the right) calls RunLeft, which plays the clips with
				// Right in their names; the negative side does the reverse.
				if (moveJoystick.position.x > 0f || Input.GetAxis("Horizontal") > 0f)
				{
					if (!FireButton1.enableHorse)
					{
						RunLeft();
					}
					else
					{
						RunLeftWithHorse();
					}
				}
				else if (!FireButton1.enableHorse)
				{
					RunRight();
				}
				else
				{
					RunRightWithHorse();
				}
				// Scaled by the stick's x magnitude rather than a fixed speed, e.g. x 0.6 with
				// sidestepSpeed 1 gives 0.6 units per second.
				moveDirection *= sidestepSpeed * absJoystick.x;
				// The camera pivot drifts opposite to the sidestep (the full axis for keys, half
				// the stick value for the joystick) and eases back once the target returns to
				// zero.
				cameraTarget.x = ((Input.GetAxis("Horizontal") == 0f) ? (-0.5f * moveJoystick.position.x) : (0f - Input.GetAxis("Horizontal")));
			}
			else if (!FireButton1.enableHorse)
			{
				if (FireButton1.playIdleNow)
				{
					horse.Find("horseSaddle").renderer.enabled = false;
					if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("getHit"))
					{
						GameObject.Find("ArcherPlayer").animation.CrossFade(idlePlayerAnim.name, 0.2f, PlayMode.StopAll);
					}
				}
			}
			else if (!FireButton1.getOn && !GameObject.Find("ArcherPlayer").animation.IsPlaying("getHit"))
			{
				GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerIdleAnim.name, 0.5f, PlayMode.StopAll);
			}
			// Airborne: gravity builds velocity.y, and the camera target moves back by jumpSpeed ×
			// 0.25 (2 with the default 8).
			if (!character.isGrounded)
			{
				velocity.y += Physics.gravity.y * Time.deltaTime;
				cameraTarget.z = -jumpSpeed * 0.25f;
				moveDirection.x *= inAirMultiplier;
				moveDirection.z *= inAirMultiplier;
			}
			// The constant Physics.gravity is added every frame on top of the accumulated
			// velocity, so even a grounded controller is pushed down and isGrounded stays true.
			moveDirection += velocity;
			moveDirection += Physics.gravity;
			// Converts the per-second speed into this frame's displacement before Move.
			moveDirection *= Time.deltaTime;
			character.Move(moveDirection);
			// Clearing velocity once grounded stops the fall speed from building up while
			// standing.
			if (character.isGrounded)
			{
				velocity = Vector3.zero;
			}
			Vector3 localPosition = cameraPivot.localPosition;
			// Sideways offset settles in about 0.3 s and depth in about 0.5 s.
			localPosition.x = Mathf.SmoothDamp(localPosition.x, cameraTarget.x, ref cameraVelocity.x, 0.3f);
			localPosition.z = Mathf.SmoothDamp(localPosition.z, cameraTarget.z, ref cameraVelocity.z, 0.5f);
			cameraPivot.localPosition = localPosition;
			// On foot the jump clip always plays; mounted, any stick input plays the horse and
			// rider jump clips, and a released stick plays the two-leg clips.
			if (FireButton1.jump)
			{
				if (!FireButton1.enableHorse)
				{
					GameObject.Find("ArcherPlayer").animation.CrossFade(jumpPlayerWithoutWeaponAnim.name, 0.5f, PlayMode.StopAll);
				}
				else if (absJoystick.x > 0f || !(absJoystick.y <= 0f))
				{
					horseGameObject.animation.CrossFade(HorseJumpAnim.name, 0.5f, PlayMode.StopAll);
					GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerJumpAnim.name, 0.5f, PlayMode.StopAll);
				}
				else if (absJoystick.x == 0f && absJoystick.y == 0f)
				{
					horseGameObject.animation.CrossFade(Horsetwolegjump.name, 0.5f, PlayMode.StopAll);
					GameObject.Find("ArcherPlayer").animation.CrossFade(playertwoleghorseAnim.name, 0.5f, PlayMode.StopAll);
				}
			}
		}
		else
		{
			// The clip is looked up by its literal name, so the archer's Animation component must
			// hold a state called swordStance.
			GameObject.Find("ArcherPlayer").animation.CrossFade("swordStance", 0.5f, PlayMode.StopAll);
		}
	}

	/// <summary>
	/// Sword takes priority over bow; if no weapon flag is set, no clip is started.
	/// </summary>
	public virtual void RunForward()
	{
		if (FireButton1.swordSelected)
		{
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordForwAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton1.bowSelected)
		{
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowForwAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton1.noWeaponSelected)
		{
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponForwAnim.name, 0.5f, PlayMode.StopAll);
		}
	}

	/// <summary>
	/// The horse always runs; only the rider's clip follows the weapon.
	/// </summary>
	public virtual void RunForwardWithHorse()
	{
		if (FireButton1.swordSelected)
		{
			horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunSwordAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton1.bowSelected)
		{
			horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton1.noWeaponSelected)
		{
			horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name, 0.5f, PlayMode.StopAll);
		}
	}

	public virtual void RunBackward()
	{
		if (FireButton1.swordSelected)
		{
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordBackAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton1.bowSelected)
		{
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowBackAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton1.noWeaponSelected)
		{
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponBackAnim.name, 0.5f, PlayMode.StopAll);
		}
	}

	/// <summary>
	/// Backward on horseback reuses the forward run clips.
	/// </summary>
	public virtual void RunBackwardWithHorse()
	{
		if (FireButton1.swordSelected)
		{
			horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunSwordAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton1.bowSelected)
		{
			horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton1.noWeaponSelected)
		{
			horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name, 0.5f, PlayMode.StopAll);
		}
	}

	/// <summary>
	/// The unarmed case uses Play instead of CrossFade, so it switches at once without blending.
	/// </summary>
	public virtual void RunLeft()
	{
		if (FireButton1.swordSelected)
		{
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordRightAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton1.bowSelected)
		{
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowRightAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton1.noWeaponSelected)
		{
			GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponRightAnim.name, PlayMode.StopAll);
		}
	}

	/// <summary>
	/// Mounted turns ignore the weapon choice.
	/// </summary>
	public virtual void RunLeftWithHorse()
	{
		horseGameObject.animation.CrossFade(HorseRightTurnAnim.name, 0.5f, PlayMode.StopAll);
		GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRightTurnAnim.name, 0.5f, PlayMode.StopAll);
	}

	public virtual void RunRight()
	{
		if (FireButton1.swordSelected)
		{
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordLeftAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton1.bowSelected)
		{
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowLeftAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton1.noWeaponSelected)
		{
			GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponLeftAnim.name, PlayMode.StopAll);
		}
	}

	public virtual void RunRightWithHorse()
	{
		horseGameObject.animation.CrossFade(HorseLeftTurnAnim.name, 0.5f, PlayMode.StopAll);
		GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerLeftTurnAnim.name, 0.5f, PlayMode.StopAll);
	}

	public virtual void playerwalkforward()
	{
		GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name, 0.5f, PlayMode.StopAll);
	}

	public virtual void horsewalkforward()
	{
		horseGameObject.animation.CrossFade(horsewalkAnim.name, 0.5f, PlayMode.StopAll);
	}

	/// <summary>
	/// Walking backward plays the same clip as walking forward.
	/// </summary>
	public virtual void playerwalkbackward()
	{
		GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name, 0.5f, PlayMode.StopAll);
	}

	public virtual void horsewalkbackward()
	{
		horseGameObject.animation.CrossFade(horsewalkAnim.name, 0.5f, PlayMode.StopAll);
	}

	/// <summary>
	/// Always the unarmed forward clip, whatever weapon is shown; Play switches without blending.
	/// </summary>
	public virtual void PlayerRunDiagonal()
	{
		GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponForwAnim.name, PlayMode.StopAll);
	}

	public virtual void HorseRunDiagonal()
	{
		horseGameObject.animation.Play(HorseRunAnim.name, PlayMode.StopAll);
		GameObject.Find("ArcherPlayer").animation.Play(PlayerRunAnim.name, PlayMode.StopAll);
	}

	public virtual void PlayerwalkDiagonal()
	{
		GameObject.Find("ArcherPlayer").animation.Play(playerwalkAnim.name, PlayMode.StopAll);
	}

	/// <summary>
	/// The horse walks while the rider plays its run clip.
	/// </summary>
	public virtual void HorsewalkDiagonal()
	{
		horseGameObject.animation.Play(horsewalkAnim.name, PlayMode.StopAll);
		GameObject.Find("ArcherPlayer").animation.Play(PlayerRunAnim.name, PlayMode.StopAll);
	}

	/// <summary>
	/// Values are only recomputed while the timer is positive, so once it goes negative the last
	/// positive reading stays until reset. Example: 7.256 gives 0 minutes, 7 seconds and fraction
	/// 25, formatted as "00:07:25".
	/// </summary>
	public virtual void OnGUI()
	{
		if (!(myTimer <= 0f))
		{
			minutes = (int)(myTimer / 60f);
			seconds = (int)(myTimer % 60f);
			fraction = (int)(myTimer * 100f % 100f);
		}
		textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
	}

	/// <summary>
	/// Restores the 10-second countdown and clears the fields used for display.
	/// </summary>
	public virtual void resettimer()
	{
		minutes = 0;
		seconds = 0;
		fraction = 0;
		myTimer = 10f;
	}
}
