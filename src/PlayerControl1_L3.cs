/*
 * Drives a CharacterController-based archer each frame from two on-screen joysticks, or from the
 * keyboard axes in the Windows editor, and plays matching legacy animations on the "ArcherPlayer"
 * object and on a horse. Start assigns every clip a layer and stores the main camera pose. Update
 * then runs a fixed sequence: pick visible weapons from static FireButton_L3 flags, mount the
 * horse, rotate while grounded, choose run, walk, sidestep or idle from the stick, apply gravity
 * and Move, and ease the camera pivot. A shared static countdown, myTimer, switches holding the
 * stick from a 1.5x run to a 1x walk after 10 seconds, and OnGUI shows it.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/**	Attach this script to your character. Make sure to have a CharacterController attached as well.
	It makes the character walk and jump. */

[Serializable]
[RequireComponent(typeof (CharacterController))]
public class PlayerControl1_L3 : MonoBehaviour
{
    // Public

    public  Joystick_L3      moveJoystick;
    /// <summary>
    /// Its position sets yaw of this transform and pitch of cameraPivot, and is read only while the
    /// character is grounded.
    /// </summary>
    public  Joystick_L3      rotateJoystick;
    public  Transform        cameraPivot;
    /// <summary>
    /// Multiplies the normalized move direction: by 1.5 while myTimer is still at or above zero
    /// (run) and by 1 once it drops below (walk); forward, backward and diagonal movement all use
    /// it.
    /// </summary>
    public  float            forwardSpeed      = 1;
    public  float            backwardSpeed     = 1;
    /// <summary>
    /// Sidesteps are scaled by this and by the stick's absolute x, so half deflection gives half
    /// speed, unlike forward movement.
    /// </summary>
    public  float            sidestepSpeed     = 1;
    /// <summary>
    /// Read only to set the camera pivot's airborne z target: -8 * 0.25 gives -2.
    /// </summary>
    public  float            jumpSpeed         = 8;
    /// <summary>
    /// Scales only x and z of movement while not grounded; y is left alone.
    /// </summary>
    public  float            inAirMultiplier   = 0.25f;
    /// <summary>
    /// Degrees per second at full stick deflection: x is yaw, y is pitch.
    /// </summary>
    public  Vector2          rotationSpeed     = new Vector2(50, 25);
    /// <summary>
    /// Absolute stick or axis values, rewritten each frame in Update and shown by OnGUI.
    /// </summary>
    public Vector2 absJoyPos;

    // Private memeber data

    private  Transform        thisTransform;
    /// <summary>
    /// Provides isGrounded for the rotation, gravity and jump logic, and Move for the actual
    /// displacement.
    /// </summary>
    private  CharacterController character;
    /// <summary>
    /// Velocity state that Mathf.SmoothDamp keeps between frames for the camera pivot; only x and z
    /// are used.
    /// </summary>
    private  Vector3          cameraVelocity;
    /// <summary>
    /// Accumulates gravity while airborne and is zeroed after any Move that ends grounded.
    /// </summary>
    private  Vector3          velocity;




    //Animations
    public AnimationClip runPlayerWithoutWeaponForwAnim;
    /// <summary>
    /// Clip fields are used only for their names, which index the legacy Animation component on
    /// "ArcherPlayer" or on horseGameObject; Start reads most of them, so each must be assigned in
    /// the Inspector.
    /// </summary>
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

    // public variables
    public AudioClip FireSound;
    /// <summary>
    /// Set to true in Start.
    /// </summary>
    public bool startFireSound;

    /// <summary>
    /// Start sets only the rotation of this pair, to identity.
    /// </summary>
    private Transform cameraHorsePosition;
    private Quaternion cameraHorseRotation;
    /// <summary>
    /// Filled in Start from the main camera's pose at that moment.
    /// </summary>
    private Vector3 cameraArcherPosition;
    private Quaternion cameraArcherRotation;

    // Visible weapons
    public GameObject sword;
    public GameObject bow;
    public GameObject quiver;
    /// <summary>
    /// Searched for a child "horseSaddle", whose renderer is toggled, and for the spine bone that
    /// the archer is parented to when mounted.
    /// </summary>
    public Transform horse;
    public GameObject horseGameObject;

    public Transform cameraPivotParent;
    /// <summary>
    /// Reparented under the horse's spine bone every frame that FireButton_L3.enableHorse is set.
    /// </summary>
    public Transform archer;




    /// <summary>
    /// Per-frame rotation in degrees, public so OnGUI can print it.
    /// </summary>
    public Vector2 camRotation;

    private bool isEnabled;
    public bool moving;
    public Vector3 acceleration = Vector3.zero;

    /// <summary>
    /// Repeats the field initializers; values serialized in the Inspector are applied after
    /// construction and replace these.
    /// </summary>
    public PlayerControl1_L3()
    {
        forwardSpeed = 1;
        backwardSpeed = 1;
        sidestepSpeed = 1;
        jumpSpeed = 8;
        inAirMultiplier = 0.25f;
        rotationSpeed = new Vector2(50, 25);
    }

    /// <summary>
    /// Resets the run/walk countdown to 10, then looks up components and the spawn point, assigns
    /// animation layers and records the camera. "ArcherPlayer" must exist and every clip used here
    /// must be set, or the lookup chain throws a NullReferenceException.
    /// </summary>
    public virtual void Start()
    {
        minutes = 0;
        seconds = 0;
        fraction = 0;
        myTimer = 10;
        startFireSound = true;

        // Makes the death clip repeat instead of stopping on its last frame.
        deathAnim.wrapMode = WrapMode.Loop;


        thisTransform = (Transform)GetComponent(typeof (Transform));
        character = (CharacterController)GetComponent(typeof (CharacterController));

        // "Mirror" Unity settings in main menu
        GameObject spawn = GameObject.Find("PlayerSpawn");
        // Moves the character to "PlayerSpawn" only if such an object exists; otherwise the scene
        // position is kept.
        if (spawn) thisTransform.position = spawn.transform.position;


        // Each clip gets its own layer number on the legacy Animation component; when several
        // clips play at once, higher layers take precedence.
        GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponForwAnim.name].layer = 21;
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

        // Horse clips use layers 42 to 49 and 60, separate from the rider's.
        horseGameObject.animation[HorseGetOnAnim.name].layer = 42;
        horseGameObject.animation[HorseGetOffAnim.name].layer = 43;
        horseGameObject.animation[HorseIdleAnim.name].layer = 44;
        horseGameObject.animation[HorseRunAnim.name].layer = 45;
        horseGameObject.animation[HorseLeftTurnAnim.name].layer = 46;
        horseGameObject.animation[HorseRightTurnAnim.name].layer = 47;
        horseGameObject.animation[HorseJumpAnim.name].layer = 48;
        horseGameObject.animation[HorseAttackWithBowAnim.name].layer = 49;
        horseGameObject.animation[Horsetwolegjump.name].layer = 60;
        GameObject.Find("ArcherPlayer").animation[playertwoleghorseAnim.name].layer = 61;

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
      

        //_________________
        cameraArcherPosition = Camera.main.transform.position;
        // The camera pose at Start is stored before any Update moves the pivot.
        cameraArcherRotation = Camera.main.transform.rotation;

        cameraHorseRotation.eulerAngles = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Disables both joysticks and this component, so Update and OnGUI stop running.
    /// </summary>
    public virtual void OnEndGame()
    {
        moveJoystick.Disable();
        rotateJoystick.Disable();
        enabled = false;
    }

    // Update
    public virtual void Update()
    {
        //Exit/Quit game when escape key is pressed. For PC.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Has no effect in the editor; it closes a standalone build.
            Application.Quit();
        }

       
        // All movement and animation runs only while this static value is positive; otherwise the
        // else branch keeps cross-fading "idle" every frame.
        if (FireButton_L3.MAX_HEALTH > 0)
        {
            // Three separate ifs, not else-if: if several flags are set, the later block wins, so
            // bowSelected overrides swordSelected, which overrides noWeaponSelected.
            if (FireButton_L3.noWeaponSelected)
            {
                sword.gameObject.SetActive(false);
                bow.gameObject.SetActive(false);
                quiver.gameObject.SetActive(false);
            }
            if (FireButton_L3.swordSelected)
            {
                sword.gameObject.SetActive(true);
                bow.gameObject.SetActive(false);
                quiver.gameObject.SetActive(false);
            }
            if (FireButton_L3.bowSelected)
            {
                sword.gameObject.SetActive(false);
                bow.gameObject.SetActive(true);
                quiver.gameObject.SetActive(true);
            }
            // Runs every frame while mounted, so the saddle stays visible and the parenting is
            // reapplied each time.
            if (FireButton_L3.enableHorse)
            {
                if (FireButton_L3.getOn)
                {
                    GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerGetOnAnim.name, (float) 0.5, PlayMode.StopAll);
                    horseGameObject.animation.CrossFade(HorseGetOnAnim.name, (float) 0.5, PlayMode.StopAll);
                }

                horse.Find("horseSaddle").renderer.enabled = true;
                // Parenting to the spine bone makes the archer follow the horse's animated body.
                archer.parent = horse.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1");
            }




            //______________________Player rotation
            if (character.isGrounded)
            {
                // Example: stick x = 0.5 with rotationSpeed.x = 50 gives 25 degrees per second,
                // about 0.5 degrees in a 0.02 s frame.
                camRotation = rotateJoystick.position;
                camRotation.x = camRotation.x*rotationSpeed.x;
                camRotation.y = camRotation.y*rotationSpeed.y;
            
                camRotation = camRotation*Time.deltaTime;

                // Apply the view rotation
                thisTransform.Rotate(0, camRotation.x, 0, Space.World);
                // Pitch goes to the camera pivot, not the body, so the character itself only yaws;
                // the y value is negated before it is applied.
                cameraPivot.Rotate(-camRotation.y, 0, 0);
            }

            // While firing, rotation has already been applied this frame, but movement, gravity,
            // the camera offset and jump animations are skipped.
            if (FireButton_L3.fireSelected)
            {
                return;
            }


            Vector3 forwardMovement;
            // Only the Windows editor reads keyboard axes; every other platform, including other
            // editors, reads moveJoystick.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                forwardMovement = thisTransform.TransformDirection(new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")));
            }
            else
            {
                forwardMovement = thisTransform.TransformDirection(new Vector3(moveJoystick.position.x, 0, moveJoystick.position.y));
            }
            
            // Flattening and normalizing gives a unit direction whatever the deflection, so speed
            // depends on the branch chosen below; a zero vector stays zero.
            forwardMovement.y = 0;
            forwardMovement.Normalize();
            // Target for the camera pivot's local x and z; zero means the pivot eases back to
            // center.
            Vector3 cameraPiv = Vector3.zero;

		  // Rebuilt every frame from the same source as forwardMovement, with absolute values so
		  // the branches compare magnitudes only.
		  absJoyPos = Vector2.zero;
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            absJoyPos = new Vector2(Mathf.Abs(Input.GetAxis("Horizontal")), Mathf.Abs(Input.GetAxis("Vertical")));
        }
        else
        {
            absJoyPos = new Vector2(Mathf.Abs(moveJoystick.position.x), Mathf.Abs(moveJoystick.position.y));
        }

            // The run/walk countdown restarts only when both axes are exactly zero.
            if ((absJoyPos.x == 0) && (absJoyPos.y == 0))
            {
                resettimer();
            }
            // Requires both magnitudes exactly 1.0, as on digital keys held diagonally; any
            // smaller equal pair falls through to the idle branch.
            if (absJoyPos.x == 1.0f && absJoyPos.y==1.0f)
            {
                // Counts down while the stick is held, so about 10 seconds of running pass before
                // walking starts.
                myTimer -= Time.deltaTime;
                if (myTimer >= 0)
                {
                    print("run");
                    forwardMovement = forwardMovement*forwardSpeed*1.5f;
                    // Only this diagonal branch skips its animation during a jump; the other
                    // branches animate regardless.
                    if (!FireButton_L3.jump)
                    {
                    if (!FireButton_L3.enableHorse)
                    {
                        PlayerRunDiagonal();
                    }
                    else
                    {   HorseRunDiagonal();
                    }
                    }
                }
                else if(myTimer<=0) {
                    print("walk");
                    forwardMovement = forwardMovement*forwardSpeed*1;
                    if (!FireButton_L3.jump)
                    {
                    if (!FireButton_L3.enableHorse)
                    {   PlayerwalkDiagonal(); }
                    else
                    { HorsewalkDiagonal();}
                    }
                }

            }
            else if (absJoyPos.y > absJoyPos.x)
            {
                // Either input source being positive counts as forward, so on the editor both the
                // stick and the keyboard are consulted.
                if (moveJoystick.position.y > 0 || Input.GetAxis("Vertical") > 0)
                {
                    myTimer -= Time.deltaTime;
                    if (myTimer >= 0)
                    {
                    print("run");
                        forwardMovement = forwardMovement*forwardSpeed*1.5f;
                        if (!FireButton_L3.enableHorse)
                        {   RunForward(); }
                    else
                        {   RunForwardWithHorse(); }
                    }
                    else if(myTimer<=0){
                    print("walk");
                        forwardMovement = forwardMovement*forwardSpeed*1;
                    if (!FireButton_L3.enableHorse)
                    { playerwalkforward(); }
                    else
                    { horsewalkforward(); }
                    }
                   
                }
                else
                {
                    // Backward uses forwardSpeed and the same countdown; the direction comes from
                    // the negative stick y already in forwardMovement.
                    myTimer -= Time.deltaTime;
                    if (myTimer >= 0)
                    {
                        forwardMovement = forwardMovement*forwardSpeed*1.5f;
                    if (!FireButton_L3.enableHorse)
                    { RunBackward(); }
                    else
                    { RunBackwardWithHorse(); }
                    }
                    else if(myTimer<=0){
                        forwardMovement = forwardMovement*forwardSpeed*1;
                    if (!FireButton_L3.enableHorse)
                    { playerwalkbackward(); }
                    else
                    { horsewalkbackward(); }
                    }
                }
            }
            else if (absJoyPos.y < absJoyPos.x)
            {
                // Positive stick x, or a positive keyboard horizontal, takes the first branch.
                if (moveJoystick.position.x > 0 || Input.GetAxis("Horizontal") > 0)
                {
                    // Positive x calls RunLeft and negative x calls RunRight.
                    if (!FireButton_L3.enableHorse) RunLeft();
                    else RunLeftWithHorse();
                }
                else
                {
                    if (!FireButton_L3.enableHorse) RunRight();
                    else RunRightWithHorse();
                }

                // Example: stick x = 0.6 with sidestepSpeed 1 gives 0.6 units per second sideways.
                forwardMovement = forwardMovement*sidestepSpeed*absJoyPos.x;

                // When the keyboard axis is zero, the stick drives the camera offset at half
                // strength, so full right shifts the pivot to x = -0.5; otherwise the keyboard
                // value is used negated, at full strength.
                cameraPiv.x = Input.GetAxis("Horizontal") == 0 ? -moveJoystick.position.x*0.5f : -Input.GetAxis("Horizontal");
            }
            else
            {
                // Reached when both magnitudes are equal but not both 1.0, including the stick at
                // rest.
                if (!FireButton_L3.enableHorse)
                {
                    if (FireButton_L3.playIdleNow)
                    {
                        horse.Find("horseSaddle").renderer.enabled = false;
                        // The idle cross-fade is skipped while the "die1split" clip plays, so it
                        // is not cut off.
                        if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("die1split"))
                        GameObject.Find("ArcherPlayer").animation.CrossFade(idlePlayerAnim.name, 0.2f, PlayMode.StopAll);
                    }
                }
                else
                {
                    // While getOn is set, the mounting animations started above are not replaced
                    // by idle.
                    if (!FireButton_L3.getOn)
                    {
                        if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("die1split"))
                        GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerIdleAnim.name, (float) 0.5, PlayMode.StopAll);
                        horseGameObject.animation.CrossFade(HorseIdleAnim.name, (float) 0.5, PlayMode.StopAll);
                    }
                }
            }
            if (character.isGrounded)
            {
            }
            else
            {
                // Airborne frames add gravity to velocity.y, so the fall speeds up; grounded
                // frames leave it at zero.
                velocity.y = velocity.y + Physics.gravity.y*Time.deltaTime;

                // Pulls the camera pivot backward while airborne, to -2 with the default
                // jumpSpeed.
                cameraPiv.z = -jumpSpeed*0.25f;

                // Example: a run step of 1.5 becomes 0.375 in the air with the 0.25 multiplier.
                forwardMovement.x = forwardMovement.x*inAirMultiplier;
                forwardMovement.z = forwardMovement.z*inAirMultiplier;
            }
            // Gravity is added on every frame on top of velocity, keeping the controller pressed
            // down so isGrounded stays reliable.
            forwardMovement = forwardMovement + velocity;
            forwardMovement = forwardMovement + Physics.gravity;
            // The sum is a per-second rate; with gravity -9.81 and a 0.02 s frame, the constant
            // term alone moves about -0.196 units down.
            forwardMovement = forwardMovement*Time.deltaTime;

            character.Move(forwardMovement);

            // Clearing velocity after landing stops accumulated fall speed from carrying over into
            // the next jump.
            if (character.isGrounded) velocity = Vector3.zero;

            // Camera offset when standing still
            Vector3 cameraPos = cameraPivot.localPosition;
            // Each axis eases toward its target: about 0.3 s smoothing time sideways and 0.5 s
            // front to back.
            cameraPos.x = Mathf.SmoothDamp(cameraPos.x, cameraPiv.x, ref cameraVelocity.x, 0.3f);
            cameraPos.z = Mathf.SmoothDamp(cameraPos.z, cameraPiv.z, ref cameraVelocity.z, 0.5f);
            cameraPivot.localPosition = cameraPos;
            // The jump animation is cross-faded after movement, replacing whatever the branches
            // above started this frame.
            if (FireButton_L3.jump)
            {
                if (!FireButton_L3.enableHorse)
                {   GameObject.Find("ArcherPlayer").animation.CrossFade(jumpPlayerWithoutWeaponAnim.name, (float) 0.5, PlayMode.StopAll);}
                else
                {
                    // Moving while mounted plays the running jump; standing still plays the
                    // two-leg jump clips.
                    if (absJoyPos.x > 0 || absJoyPos.y > 0)
                    {
                        horseGameObject.animation.CrossFade(HorseJumpAnim.name, (float) 0.5, PlayMode.StopAll);
                        GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerJumpAnim.name, (float) 0.5, PlayMode.StopAll);

                    }
                    else if (absJoyPos.x == 0 && absJoyPos.y == 0)
                    {
                        horseGameObject.animation.CrossFade(Horsetwolegjump.name, (float) 0.5, PlayMode.StopAll);
                        GameObject.Find("ArcherPlayer").animation.CrossFade(playertwoleghorseAnim.name, (float) 0.5, PlayMode.StopAll);
                    }
                }


            }

        }
        else {

            // Plays the clip literally named "idle", not the idlePlayerAnim field.
            GameObject.Find("ArcherPlayer").animation.CrossFade("idle", (float) 0.5, PlayMode.StopAll);
                                                      
                                                        }
    }

    /// <summary>
    /// Checks sword, then bow, then no weapon; if none of these flags is set, no clip changes.
    /// </summary>
    public virtual void RunForward()
    {
        if (FireButton_L3.swordSelected)
        {
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordForwAnim.name, (float) 0.5, PlayMode.StopAll);
        }
        else if (FireButton_L3.bowSelected)
        {
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowForwAnim.name, (float) 0.5, PlayMode.StopAll);
        }
        else if (FireButton_L3.noWeaponSelected)
        {
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponForwAnim.name, (float) 0.5, PlayMode.StopAll);
        }
    }

    /// <summary>
    /// The horse always plays its run clip; only the rider's clip depends on the weapon.
    /// </summary>
    public virtual void RunForwardWithHorse()
    {
        if (FireButton_L3.swordSelected)
        {
            horseGameObject.animation.CrossFade(HorseRunAnim.name, (float) 0.5, PlayMode.StopAll);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunSwordAnim.name, (float) 0.5, PlayMode.StopAll);
        }
        else if (FireButton_L3.bowSelected)
        {
            horseGameObject.animation.CrossFade(HorseRunAnim.name, (float) 0.5, PlayMode.StopAll);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name, (float) 0.5, PlayMode.StopAll);
        }
        else if (FireButton_L3.noWeaponSelected)
        {
            horseGameObject.animation.CrossFade(HorseRunAnim.name, (float) 0.5, PlayMode.StopAll);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name, (float) 0.5, PlayMode.StopAll);
        }
    }

    /// <summary>
    /// Same weapon order as RunForward, using the back-run clips.
    /// </summary>
    public virtual void RunBackward()
    {
        if (FireButton_L3.swordSelected)
        {
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordBackAnim.name, (float) 0.5, PlayMode.StopAll);
        }
        else if (FireButton_L3.bowSelected)
        {
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowBackAnim.name, (float) 0.5, PlayMode.StopAll);
        }
        else if (FireButton_L3.noWeaponSelected)
        {
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponBackAnim.name, (float) 0.5, PlayMode.StopAll);
        }
    }

    /// <summary>
    /// Uses the same clips as RunForwardWithHorse, so mounted backward motion looks like forward
    /// running.
    /// </summary>
    public virtual void RunBackwardWithHorse()
    {
        if (FireButton_L3.swordSelected)
        {
            horseGameObject.animation.CrossFade(HorseRunAnim.name, (float) 0.5, PlayMode.StopAll);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunSwordAnim.name, (float) 0.5, PlayMode.StopAll);
        }
        else if (FireButton_L3.bowSelected)
        {
            horseGameObject.animation.CrossFade(HorseRunAnim.name, (float) 0.5, PlayMode.StopAll);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name, (float) 0.5, PlayMode.StopAll);
        }
        else if (FireButton_L3.noWeaponSelected)
        {
            horseGameObject.animation.CrossFade(HorseRunAnim.name, (float) 0.5, PlayMode.StopAll);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name, (float) 0.5, PlayMode.StopAll);
        }
    }

    /// <summary>
    /// Called for positive x and plays the clips whose names say Right.
    /// </summary>
    public virtual void RunLeft()
    {
        if (FireButton_L3.swordSelected)
        {
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordRightAnim.name, (float) 0.5, PlayMode.StopAll);
        }
        else if (FireButton_L3.bowSelected)
        {
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowRightAnim.name, (float) 0.5, PlayMode.StopAll);
        }
        else if (FireButton_L3.noWeaponSelected)
        {
            // Play switches without blending, unlike the 0.5 s cross-fades for the armed cases.
            GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponRightAnim.name, PlayMode.StopAll);
        }
    }

    /// <summary>
    /// Called for positive x and plays the horse's and rider's right-turn clips.
    /// </summary>
    public virtual void RunLeftWithHorse()
    {
        horseGameObject.animation.CrossFade(HorseRightTurnAnim.name, (float) 0.5, PlayMode.StopAll);
        GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRightTurnAnim.name, (float) 0.5, PlayMode.StopAll);
    }

    /// <summary>
    /// Called for negative x and plays the clips whose names say Left.
    /// </summary>
    public virtual void RunRight()
    {
        if (FireButton_L3.swordSelected)
        {
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordLeftAnim.name, (float) 0.5, PlayMode.StopAll);
        }
        else if (FireButton_L3.bowSelected)
        {
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowLeftAnim.name, (float) 0.5, PlayMode.StopAll);
        }
        else if (FireButton_L3.noWeaponSelected)
        {
            GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponLeftAnim.name, PlayMode.StopAll);
        }
    }

    /// <summary>
    /// Called for negative x and plays the left-turn clips.
    /// </summary>
    public virtual void RunRightWithHorse()
    {
        horseGameObject.animation.CrossFade(HorseLeftTurnAnim.name, (float) 0.5, PlayMode.StopAll);
        GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerLeftTurnAnim.name, (float) 0.5, PlayMode.StopAll);
    }

    /// <summary>
    /// The walk clip, with no weapon variants.
    /// </summary>
    public virtual void playerwalkforward()
    {
        GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name, (float) 0.5, PlayMode.StopAll);
    }

    /// <summary>
    /// Only the horse is animated; the rider keeps whatever clip is already playing.
    /// </summary>
    public virtual void horsewalkforward()
    {
        horseGameObject.animation.CrossFade(horsewalkAnim.name, (float) 0.5, PlayMode.StopAll);
    }

    /// <summary>
    /// Plays the same clip as playerwalkforward.
    /// </summary>
    public virtual void playerwalkbackward()
    {
        GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name, (float) 0.5, PlayMode.StopAll);
    }

    /// <summary>
    /// Plays the same clip as horsewalkforward.
    /// </summary>
    public virtual void horsewalkbackward()
    {
        horseGameObject.animation.CrossFade(horsewalkAnim.name, (float) 0.5, PlayMode.StopAll);
    }


    /// <summary>
    /// Plays the unarmed forward run whatever weapon is selected.
    /// </summary>
    public virtual void PlayerRunDiagonal()
    {

        GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponForwAnim.name, PlayMode.StopAll);
    }

    /// <summary>
    /// Switches without blending every frame the diagonal is held.
    /// </summary>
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
    /// The horse walks while the rider plays the run clip.
    /// </summary>
    public virtual void HorsewalkDiagonal()
    {

        horseGameObject.animation.Play(horsewalkAnim.name, PlayMode.StopAll);
        GameObject.Find("ArcherPlayer").animation.Play(PlayerRunAnim.name, PlayMode.StopAll);

    }

    /// <summary>
    /// Draws a restart button and debug labels every GUI event, and turns myTimer into minutes,
    /// seconds and hundredths.
    /// </summary>
    public virtual void OnGUI()
    {
        if (GUI.Button(new Rect(50, 400, 100, 100), "Restart"))
        {
            // Reloads the scene at build index 0.
            Application.LoadLevel(0);
        }
        GUI.Label(new Rect(500, 400, 500, 500), "camRotation.x:  " + camRotation.x + " ///////////" + "camRotation.y:  " + camRotation.y);

        // Example: myTimer = 7.345 gives minutes 0, seconds 7 and fraction (int)734.5 % 100 = 34;
        // the cast binds before the division. At zero or below the last values are kept.
        if (myTimer > 0)
        {
            minutes = (int) myTimer/60; //Divide the timer by sixty to get the minutes.
            seconds = (int) myTimer%60; //Use the remainder for the seconds.
            fraction = (int) (myTimer*100)%100;
        }

        // Formats as "00:07:34" for the example above.
        textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);

        GUI.Label(new Rect(100, 100, 1080, 200), "positions" + absJoyPos);
        if (moving)
        {
        }
    }

    /// <summary>
    /// Restores the 10-second countdown and clears its display parts; called whenever the stick is
    /// fully released.
    /// </summary>
    public virtual void resettimer()
    {
        minutes = 0;
        seconds = 0;
        fraction = 0;
        myTimer = 10;
    }
    /// <summary>
    /// Static, so every instance shares one countdown; NonSerialized keeps it out of serialization.
    /// </summary>
    [NonSerialized]
    public static float myTimer;
    private string textTime;
    private int minutes;
    private int seconds;
    private int fraction;
}
