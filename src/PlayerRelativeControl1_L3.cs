/*
 * Moves a CharacterController-driven player each frame from two on-screen joysticks, or from the
 * keyboard axes in the Windows editor. It turns the body and a camera pivot, moves the character
 * with gravity, and cross-fades clips on the "ArcherPlayer" object and, when mounted, on
 * horseGameObject. Weapon, horse, jump, fire and health state come from static flags on
 * FireButton1_L3, which this component reads but never sets. A shared countdown, myTimer, decides
 * walk or run: while it is above zero the slower speed and walk clips are used, and below zero 1.5
 * times the speed and run clips are used. Releasing the stick resets the countdown, Start caches
 * the components and assigns a layer to each clip, and OnGUI draws a restart button and debug
 * labels.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
[Serializable]
public class PlayerRelativeControl1_L3 : MonoBehaviour
{

    /// <summary>
    /// Its position gives the move direction on non-editor platforms, and Update checks the sign of
    /// each axis to pick forward or backward and left or right, even in the editor.
    /// </summary>
    public Joystick_L3 moveJoystick;
    /// <summary>
    /// Read only while grounded: its x axis yaws the body and its y axis pitches cameraPivot.
    /// </summary>
    public Joystick_L3 rotateJoystick;
    /// <summary>
    /// Pitched about its own x axis by the right stick; its localPosition x and z are eased each
    /// frame toward the offsets Update computes.
    /// </summary>
    public Transform cameraPivot;
    public float forwardSpeed = 1;
    public float backwardSpeed = 1;
    /// <summary>
    /// Multiplied by the absolute stick x, so sidestep speed follows how far the stick is pushed.
    /// </summary>
    public float sidestepSpeed = 1;

    /// <summary>
    /// Used only to pull the camera pivot back while airborne: with 8 the z target becomes -8 *
    /// 0.25 = -2.
    /// </summary>
    public float jumpSpeed = 8;
    public float inAirMultiplier = 0.25f; // Limiter for ability to change direction while jumping
    /// <summary>
    /// Degrees per second at full stick deflection: x scales yaw, y scales pivot pitch.
    /// </summary>
    public Vector2 rotationSpeed = new Vector2(50, 25);
    /// <summary>
    /// Absolute stick axes, rebuilt every Update; exact comparisons with 0 and 1 choose the
    /// movement branch, and OnGUI displays it.
    /// </summary>
    public Vector2 absJoyPos = Vector2.zero;
    Transform thisTransform;
    CharacterController character;
    /// <summary>
    /// SmoothDamp keeps its per-axis speed here, so it must persist between frames for the easing
    /// to stay continuous.
    /// </summary>
    Vector3 cameraVelocity;
    /// <summary>
    /// Its y falls by gravity on every airborne frame and is zeroed after a Move that ends
    /// grounded.
    /// </summary>
    Vector3 velocity; // Used for continuing momentum while in air



    /// <summary>
    /// Each clip is looked up by name in an Animation component, and Start gives every clip its own
    /// layer.
    /// </summary>
    public AnimationClip runPlayerWithoutWeaponForwAnim; // Forward animation
    public AnimationClip runPlayerWithSwordForwAnim;
    public AnimationClip runPlayerWithBowForwAnim;

    public AnimationClip runPlayerWithoutWeaponBackAnim; // Backward animation
    public AnimationClip runPlayerWithSwordBackAnim;  
    public AnimationClip runPlayerWithBowBackAnim;  

    public AnimationClip attackPlayerWithoutWeaponAnim1;
    public AnimationClip attackPlayerWithoutWeaponAnim2;
    public AnimationClip attackPlayerWithSwordAnim1;
    public AnimationClip attackPlayerWithSwordAnim2;

    public AnimationClip attackPlayerWithBowAnim;

    public AnimationClip runPlayerWithoutWeaponRightAnim; // Sidestep animation
    public AnimationClip runPlayerWithSwordRightAnim;
    public AnimationClip runPlayerWithBowRightAnim; // Sidestep animation


    public AnimationClip runPlayerWithoutWeaponLeftAnim; // Sidestep animation
    public AnimationClip runPlayerWithSwordLeftAnim;
    public AnimationClip runPlayerWithBowLeftAnim;

    public AnimationClip idlePlayerWithoutWeaponAnim; // Idle animation
    public AnimationClip idlePlayerWithSwordAnim;
    public AnimationClip idlePlayerWithBowAnim;
    public AnimationClip jumpPlayerWithoutWeaponAnim; // Jump animation

    /// <summary>
    /// The single on-foot walk clip, used for forward, backward and diagonal walking.
    /// </summary>
    public AnimationClip playerwalkAnim;

    // HORSE ANIMATIONS
    
    public AnimationClip HorseGetOnAnim;
    /// <summary>
    /// Horse clips play on horseGameObject's Animation rather than ArcherPlayer's, and Start places
    /// them on layers 42 to 49, plus 60 for the two-leg jump.
    /// </summary>
    public AnimationClip HorseGetOffAnim;
    public AnimationClip HorseIdleAnim;
    public AnimationClip HorseRunAnim;
    public AnimationClip HorseJumpAnim;
    public AnimationClip HorseLeftTurnAnim;
    public AnimationClip HorseRightTurnAnim;
    public AnimationClip HorseAttackWithBowAnim;
    
    /// <summary>
    /// Played on the horse for mounted walking in every direction; the rider's clip is changed only
    /// in the diagonal case.
    /// </summary>
    public AnimationClip horsewalkAnim;
    
    public AnimationClip Horsetwolegjump;

    /// <summary>
    /// Rider clips used while mounted, played on ArcherPlayer on layers 50 to 59.
    /// </summary>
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

    /// <summary>
    /// Paired with Horsetwolegjump when jump is pressed while mounted and the stick is centered.
    /// </summary>
    public AnimationClip playertwoleghorseAnim; // Jump animation

    public AnimationClip runPlayerBackAnim;
    public AnimationClip runPlayerForwAnim;
    public AnimationClip runPlayerAimForwAnim;
    public AnimationClip runPlayerAimBackAnim;
    public AnimationClip runPlayerAimRightAnim;
    public AnimationClip runPlayerAimLeftAnim;
    /// <summary>
    /// Cross-faded when on foot with no stick input, but only while FireButton1_L3.playIdleNow is
    /// set.
    /// </summary>
    public AnimationClip idlePlayerAnim;
    public AnimationClip shootFrontPlayerAnim;
    /// <summary>
    /// Start sets this clip to loop.
    /// </summary>
    public AnimationClip deathAnim;
    public AudioClip FireSound;
    public bool startFireSound;

    //CAMERA POSITION
    Transform cameraHorsePosition;
    /// <summary>
    /// Start sets this to the identity rotation by assigning zero Euler angles.
    /// </summary>
    Quaternion cameraHorseRotation;
    /// <summary>
    /// Start records the main camera's pose here.
    /// </summary>
    Vector3 cameraArcherPosition;
    Quaternion cameraArcherRotation;
    //WEAPONS
    public GameObject sword;
    public GameObject bow;
    public GameObject quiver;
    /// <summary>
    /// Searched for a "horseSaddle" child whose renderer is toggled, and for the spine bone that
    /// archer is parented to when mounted.
    /// </summary>
    public Transform horse;
    public GameObject horseGameObject;
    public Transform cameraPivotParent;
    public Transform archer;

    /// <summary>
    /// Per-frame rotation in degrees; it keeps its last grounded value while airborne and is shown
    /// by OnGUI.
    /// </summary>
    public Vector2 camRotation;

    bool isEnabled;
    public bool moving;
    public Vector3 acceleration = Vector3.zero;

    /// <summary>
    /// Static, so every instance shares it and it outlives a scene reload; Start and resettimer set
    /// it back to 10 seconds.
    /// </summary>
    [NonSerialized]
    public static float myTimer;
    string textTime;
    int minutes;
    int seconds;
    int fraction;

    [NonSerialized]
    public static bool control1 = true;



    public void Start()
    {
        minutes = 0;
        seconds = 0;
        fraction = 0;
        // The first 10 seconds of continuous stick input therefore walk.
        myTimer = 10;
        startFireSound = true;
        deathAnim.wrapMode = WrapMode.Loop;
        thisTransform = GetComponent(typeof(Transform)) as Transform;
        character = GetComponent(typeof(CharacterController)) as CharacterController;
        // Move us to the spawn point
        GameObject spawn = GameObject.Find("PlayerSpawn");
        if (spawn)
            thisTransform.position = spawn.transform.position;

        // GameObject.Find runs again on each line, and the Animation indexer returns null for a
        // name it does not hold, so ArcherPlayer must exist and contain every clip or the layer
        // assignment throws.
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

        GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponLeftAnim.name] .layer = 35;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithSwordLeftAnim.name] .layer = 36;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithBowLeftAnim.name] .layer = 37;

        GameObject.Find("ArcherPlayer").animation[idlePlayerWithoutWeaponAnim.name].layer = 38;
        GameObject.Find("ArcherPlayer").animation[idlePlayerWithSwordAnim.name].layer = 39;
        GameObject.Find("ArcherPlayer").animation[idlePlayerWithBowAnim.name].layer = 40;

        GameObject.Find("ArcherPlayer").animation[jumpPlayerWithoutWeaponAnim.name].layer = 41;
        GameObject.Find("ArcherPlayer").animation[playerwalkAnim.name].layer = 62;

        //HORSE LAYER
        horseGameObject.animation[HorseGetOnAnim.name].layer = 42;
        // Horse clips are layered on horseGameObject's own Animation.
        horseGameObject.animation[HorseGetOffAnim.name].layer = 43;
        horseGameObject.animation[HorseIdleAnim.name].layer = 44;
        horseGameObject.animation[HorseRunAnim.name].layer = 45;
        horseGameObject.animation[HorseLeftTurnAnim.name].layer = 46;
        horseGameObject.animation[HorseRightTurnAnim.name].layer = 47;
        horseGameObject.animation[HorseJumpAnim.name].layer = 48;
        horseGameObject.animation[HorseAttackWithBowAnim.name].layer = 49;
        horseGameObject.animation[Horsetwolegjump.name].layer = 60;

        // The rider's two-leg clip goes on ArcherPlayer, between the horse layers and the rider
        // layers.
        GameObject.Find("ArcherPlayer").animation[playertwoleghorseAnim.name].layer = 61;

        //PLAYER LAYER
        GameObject.Find("ArcherPlayer").animation[PlayerGetOnAnim.name].layer = 50;
        // Rider layers 50 to 59 follow on ArcherPlayer.
        GameObject.Find("ArcherPlayer").animation[PlayerGetOffAnim.name].layer = 51;
        GameObject.Find("ArcherPlayer").animation[PlayerIdleAnim.name].layer = 52;
        GameObject.Find("ArcherPlayer").animation[PlayerRunAnim.name].layer = 53;
        GameObject.Find("ArcherPlayer").animation[PlayerRunSwordAnim.name].layer = 54;
        GameObject.Find("ArcherPlayer").animation[PlayerRunBowAnim.name].layer = 55;
        GameObject.Find("ArcherPlayer").animation[PlayerLeftTurnAnim.name].layer = 56;
        GameObject.Find("ArcherPlayer").animation[PlayerRightTurnAnim.name].layer = 57;
        GameObject.Find("ArcherPlayer").animation[PlayerJumpAnim.name].layer = 58;
        GameObject.Find("ArcherPlayer").animation[PlayerAttackWithBowAnim.name].layer = 59;

        // Camera.main must exist here, meaning a camera tagged MainCamera.
        cameraArcherPosition = Camera.main.transform.position;
        cameraArcherRotation = Camera.main.transform.rotation;
        cameraHorseRotation.eulerAngles = new Vector3(0, 0, 0);

    }

    /// <summary>
    /// Disabling the component stops Update and OnGUI as well as both joysticks.
    /// </summary>
    public void OnEndGame()
    {
        moveJoystick.Disable();
        rotateJoystick.Disable();
        enabled = false;
    }

    /// <summary>
    /// Runs in this order: health gate, weapon visibility, mounting, rotation, fire gate, movement
    /// branch with its clip, gravity and Move, camera easing, then jump clips. Each stage relies on
    /// the fields Start cached.
    /// </summary>
    public void Update()
    {
        // The Escape key quits the application.
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
        // With health at or below zero a clip named "idle" is cross-faded and nothing else runs,
        // so no movement, gravity or camera easing happens.
        if (FireButton1_L3.MAX_HEALTH <=0)
        {
            GameObject.Find("ArcherPlayer").animation.CrossFade("idle", 0.5f, PlayMode.StopAll);
            return;
        }

        // These checks run in sequence, so if several flags are true the last match wins: bow over
        // sword over no weapon.
        if(FireButton1_L3.noWeaponSelected)
        {
            sword.gameObject.SetActive(false);
            bow.gameObject.SetActive(false);
            quiver.gameObject.SetActive(false);            
            
        }
        if(FireButton1_L3.swordSelected)
        {
            sword.gameObject.SetActive(true);
            bow.gameObject.SetActive(false);
            quiver.gameObject.SetActive(false);
            
        }
        if(FireButton1_L3.bowSelected)
        {
            sword.gameObject.SetActive(false);
            bow.gameObject.SetActive(true);
            quiver.gameObject.SetActive(true);

        }
        // Repeated every frame while the flag is set: the get-on clips replay while getOn holds,
        // the saddle shows, and archer is reparented to the horse's spine bone.
        if(FireButton1_L3.enableHorse)
        {
            if(FireButton1_L3.getOn)
            {
                GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerGetOnAnim.name, 0.5f, PlayMode.StopAll);
                
                horseGameObject.animation.CrossFade(HorseGetOnAnim.name, 0.5f, PlayMode.StopAll);
            }
            horse.Find("horseSaddle").renderer.enabled = true;
            archer.parent = horse.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1");
        }
        // Turning is applied only on the ground; in the air the facing stays fixed.
        if (character.isGrounded)
        {
            // Check the current right stick input and update rotation based on that.
            camRotation = rotateJoystick.position;
            // Scale input
            camRotation.x = camRotation.x * rotationSpeed.x;
            camRotation.y = camRotation.y * rotationSpeed.y;
            // Scale by time for smoothness on all framerates
            camRotation *= Time.deltaTime;
            // Rotate ourselves
            thisTransform.Rotate(0, camRotation.x, 0, Space.World);
            // Rotate the cameraPivot object on our x-axis
            cameraPivot.Rotate(-camRotation.y, 0, 0);
        }
        // While firing, the player can still turn but skips movement, gravity, camera easing and
        // jump clips for the frame.
        if (FireButton1_L3.fireSelected)
            return;
        // Check the movement input and update movement accordingly
        Vector3 movement;
        // Use the keyboard in the editor
        if (Application.platform == RuntimePlatform.WindowsEditor)
            movement = thisTransform.TransformDirection(new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")));
        else
            movement = thisTransform.TransformDirection(new Vector3(moveJoystick.position.x, 0, moveJoystick.position.y));
		
        // Ignore the vertical part
        movement.y = 0;
        // Gives the direction unit length, so a partly pushed stick moves as fast as a full one in
        // forward, back and diagonal: (0.3, 0, 0.4) becomes (0.6, 0, 0.8). A zero vector stays
        // zero.
        movement.Normalize();
        Vector3 temp = Vector3.zero;
        // Taken from the same input source as movement, so the branch matches the direction used.
        absJoyPos = Vector2.zero;

        
        if (Application.platform == RuntimePlatform.WindowsEditor)
            absJoyPos = new Vector2(Mathf.Abs(Input.GetAxis("Horizontal")),Mathf.Abs( Input.GetAxis("Vertical")));
        else
            absJoyPos = new Vector2(Mathf.Abs(moveJoystick.position.x), Mathf.Abs(moveJoystick.position.y));

        // Releasing the stick restarts the walk phase for the next input.
        if (absJoyPos.x == 0 && absJoyPos.y == 0)
            resettimer();

      
        // Only an exact 1 on both axes counts as diagonal; such a frame skips the
        // forward/backward, sidestep and idle branches below.
        if (absJoyPos.x == 1 && absJoyPos.y == 1)  // Run Diagonal
        {
            
            // Counts down only while input is held in this branch and the forward and backward
            // branches.
            myTimer -= Time.deltaTime;

            // When myTimer is exactly 0 neither branch runs, so the speed stays at one unit per
            // second and the clip is left unchanged.
            if (myTimer < 0)
            {
                print("run");
                // With forwardSpeed 1 this gives 1.5 units per second horizontally, before gravity
                // is added.
                movement *= forwardSpeed * 1.5f;
                // While jumping, the run clip is skipped so that the jump clip chosen at the end
                // of Update is not displaced.
                if (!FireButton1_L3.jump)
                {
                    if (!FireButton1_L3.enableHorse)
                        PlayerRunDiagonal();
                    else
                        HorseRunDiagonal();
                }
            }
            else if (myTimer > 0)
            {
                print("walk");
                movement *= forwardSpeed *1;
                if (!FireButton1_L3.jump)
                {
                    if (!FireButton1_L3.enableHorse)
                        PlayerwalkDiagonal();
                    else
                        HorsewalkDiagonal();
                }
            }


           
        }

         else if (absJoyPos.y > absJoyPos.x)  //forward and backward
        {
            // The sign test accepts either the joystick or the keyboard, whatever the platform.
            if (moveJoystick.position.y > 0 || Input.GetAxis("Vertical") > 0)   // forward
            {
                myTimer -= Time.deltaTime;

                if (myTimer < 0)
                {
                    print("run");
                    movement *= forwardSpeed * 1.5f;
                    if (!FireButton1_L3.enableHorse)
                        RunForward();
                    else
                        RunForwardWithHorse();
                }
                else if (myTimer > 0)
                {
                    print("walk");
                    movement *= forwardSpeed * 1;
                    if (!FireButton1_L3.enableHorse)
                        playerwalkforward();
                    else
                        horsewalkforward();
                }

            }

            else                          // backward
            {
                // Backward uses forwardSpeed too; the direction is already reversed by
                // TransformDirection.
                myTimer -= Time.deltaTime;

                if (myTimer < 0)
                {
                    movement *= forwardSpeed * 1.5f;
                    if (!FireButton1_L3.enableHorse)
                        RunBackward();
                    else
                        RunBackwardWithHorse();
                }
                else if (myTimer > 0)
                {
                    movement *= forwardSpeed * 1;
                    if (!FireButton1_L3.enableHorse)
                        playerwalkbackward();
                    else
                        horsewalkbackward();
                }
            }
     
        }

        else if (absJoyPos.x > absJoyPos.y)            // left & right
        {
            // Positive x calls RunLeft, which plays the ...Right clips; the horse variants swap
            // turn clips the same way.
            if (moveJoystick.position.x > 0 ||Input.GetAxis("Horizontal") > 0 )
            {
                if (!FireButton1_L3.enableHorse)
                    RunLeft();
                else
                    RunLeftWithHorse();
            }
            else
            {
                if (!FireButton1_L3.enableHorse)
                    RunRight();
                else
                    RunRightWithHorse();
            }

            // Sidestep ignores the timer: with sidestepSpeed 1 and |x| = 0.6 the speed is 0.6
            // units per second.
            movement *= sidestepSpeed * absJoyPos.x;
            // Shifts the camera opposite to the input, at full strength for the keyboard and half
            // for the joystick: joystick x = 0.8 gives -0.4.
            temp.x = Input.GetAxis("Horizontal") == 0 ? -moveJoystick.position.x * 0.5f : -Input.GetAxis("Horizontal");
         
        }
        // Play idle animation otherwise
        else if (!FireButton1_L3.enableHorse)
        {
            // Reached whenever both absolute axes are equal, including no input and also cases
            // like (0.5, 0.5); the saddle is hidden here.
            if (FireButton1_L3.playIdleNow)
            {
                horse.Find("horseSaddle").renderer.enabled = false;
                // A playing "getHit" clip is not cut off by idle.
                if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("getHit"))
                GameObject.Find("ArcherPlayer").animation.CrossFade(idlePlayerAnim.name, 0.2f, PlayMode.StopAll);
            }
        }
        else if(!FireButton1_L3.getOn)
        {
            // Mounted idle is skipped while getOn holds, so the get-on clips are not replaced.
            if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("getHit"))
                GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerIdleAnim.name, 0.5f, PlayMode.StopAll);
            horseGameObject.animation.CrossFade(HorseIdleAnim.name, 0.5f, PlayMode.StopAll);


        }
        // Check if we're in the air
        if (!character.isGrounded)
        {
            // Apply gravity
            velocity.y += Physics.gravity.y * Time.deltaTime;
            // Belay inexperienced airskills
            temp.z = -jumpSpeed * 0.25f;
            // Reduces steering in the air: with a 0.25 multiplier, a run component of 1.5 becomes
            // 0.375.
            movement.x = movement.x * inAirMultiplier;
            movement.z = movement.z * inAirMultiplier;
        }
        // Apply velocity for continued momentum while in air and gravity (0 if grounded)
        movement += velocity;
        // Gravity is added on every frame, even when grounded, which presses the controller down
        // so isGrounded stays true; airborne frames add the growing velocity.y as well. After 0.5
        // s in the air with default gravity, velocity.y is about -4.9.
        movement += Physics.gravity;
        // Converts the per-second vector into this frame's displacement, which Move expects.
        movement *= Time.deltaTime;
        // Finally move the character
        character.Move(movement);
        // Reset gravity
        if (character.isGrounded)
            velocity = Vector3.zero;
        // Update the camera position with smoothing
        Vector3 cameraPosition = cameraPivot.localPosition;
        // Eases x over 0.3 s and z over 0.5 s; on the ground temp.z is 0, so the pivot drifts back
        // after landing.
        cameraPosition.x = Mathf.SmoothDamp(cameraPosition.x, temp.x, ref cameraVelocity.x, 0.3f);
        cameraPosition.z = Mathf.SmoothDamp(cameraPosition.z, temp.z, ref cameraVelocity.z, 0.5f);
        cameraPivot.localPosition = cameraPosition;
        
        // Runs after the movement branch, so the jump clip overrides any clip chosen earlier in
        // the frame.
        if (FireButton1_L3.jump)
        {
            if (!FireButton1_L3.enableHorse)
                GameObject.Find("ArcherPlayer").animation.CrossFade(jumpPlayerWithoutWeaponAnim.name, 0.5f, PlayMode.StopAll);
            else
            {
                // absJoyPos is never negative, so the else branch covers exactly the centered
                // stick, which triggers the two-leg rear.
                if (absJoyPos.x > 0 || absJoyPos.y > 0)
                {
                        horseGameObject.animation.CrossFade(HorseJumpAnim.name, 0.5f, PlayMode.StopAll);
                        GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerJumpAnim.name, 0.5f, PlayMode.StopAll);
                }
                else if (absJoyPos.x == 0 && absJoyPos.y == 0)
                {
                    horseGameObject.animation.CrossFade(Horsetwolegjump.name, 0.5f, PlayMode.StopAll);
                    GameObject.Find("ArcherPlayer").animation.CrossFade(playertwoleghorseAnim.name, 0.5f, PlayMode.StopAll);
                }
            }
        }
    }

    /// <summary>
    /// Chooses by flag in the order sword, bow, no weapon; if none is set the current clip keeps
    /// playing.
    /// </summary>
    public void RunForward()
    {
        if (FireButton1_L3.swordSelected)
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordForwAnim.name, 0.5f, PlayMode.StopAll);
        else if (FireButton1_L3.bowSelected)
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowForwAnim.name, 0.5f, PlayMode.StopAll);
        else if (FireButton1_L3.noWeaponSelected)
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponForwAnim.name, 0.5f, PlayMode.StopAll);
    }
    /// <summary>
    /// The horse always runs, and only the rider's clip depends on the weapon.
    /// </summary>
    public void RunForwardWithHorse()
    {
        if (FireButton1_L3.swordSelected)
        {
            horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunSwordAnim.name, 0.5f, PlayMode.StopAll);
        }
        else if (FireButton1_L3.bowSelected)
        {
            horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name, 0.5f, PlayMode.StopAll);
        }
        else if (FireButton1_L3.noWeaponSelected)
        {
            horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name, 0.5f, PlayMode.StopAll);
        }
    }
    /// <summary>
    /// Same weapon order as RunForward, using the backward clips.
    /// </summary>
    public void RunBackward()
    {
        if (FireButton1_L3.swordSelected)
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordBackAnim.name, 0.5f, PlayMode.StopAll);
        else if (FireButton1_L3.bowSelected)
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowBackAnim.name, 0.5f, PlayMode.StopAll);
        else if (FireButton1_L3.noWeaponSelected)
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponBackAnim.name, 0.5f, PlayMode.StopAll);
    }
    /// <summary>
    /// Plays the same clips as RunForwardWithHorse, since the horse has no backward run clip here.
    /// </summary>
    public void RunBackwardWithHorse()
    {
        if (FireButton1_L3.swordSelected)
        {
            horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunSwordAnim.name, 0.5f, PlayMode.StopAll);
        }
        else if (FireButton1_L3.bowSelected)
        {
            horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name, 0.5f, PlayMode.StopAll);
        }

        else if (FireButton1_L3.noWeaponSelected)
        {
            horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name, 0.5f, PlayMode.StopAll);
        }
    }
    /// <summary>
    /// Uses the ...Right clips; without a weapon it switches with Play, without a blend.
    /// </summary>
    public void RunLeft()
    {
        if (FireButton1_L3.swordSelected)
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordRightAnim.name, 0.5f, PlayMode.StopAll);
        else if (FireButton1_L3.bowSelected)
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowRightAnim.name, 0.5f, PlayMode.StopAll);
        else if (FireButton1_L3.noWeaponSelected)
            GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponRightAnim.name, PlayMode.StopAll);
    }
    /// <summary>
    /// Ignores the weapon flags, so the rider always plays the right-turn clip.
    /// </summary>
    public void RunLeftWithHorse()
    {
            horseGameObject.animation.CrossFade(HorseRightTurnAnim.name, 0.5f, PlayMode.StopAll);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRightTurnAnim.name, 0.5f, PlayMode.StopAll);
    }
    /// <summary>
    /// Mirror of RunLeft, using the ...Left clips.
    /// </summary>
    public void RunRight()
    {
        if (FireButton1_L3.swordSelected)
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordLeftAnim.name, 0.5f, PlayMode.StopAll);
        else if (FireButton1_L3.bowSelected)
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowLeftAnim.name, 0.5f, PlayMode.StopAll);
        else if (FireButton1_L3.noWeaponSelected)
            GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponLeftAnim.name, PlayMode.StopAll);
    }
    public void RunRightWithHorse()
    {
            horseGameObject.animation.CrossFade(HorseLeftTurnAnim.name, 0.5f, PlayMode.StopAll);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerLeftTurnAnim.name, 0.5f, PlayMode.StopAll);
    }

    /// <summary>
    /// The same clip serves forward and backward walking, since playerwalkbackward plays it too.
    /// </summary>
    public void playerwalkforward()
    {
        GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name, 0.5f, PlayMode.StopAll);
    }
    /// <summary>
    /// Changes only the horse's clip; the rider keeps whatever was already playing.
    /// </summary>
    public void horsewalkforward()
    {
        horseGameObject.animation.CrossFade(horsewalkAnim.name, 0.5f, PlayMode.StopAll);
    }

    public void playerwalkbackward()
    {
        GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name, 0.5f, PlayMode.StopAll);
    }
    public void horsewalkbackward()
    {
        horseGameObject.animation.CrossFade(horsewalkAnim.name, 0.5f, PlayMode.StopAll);
    }


    /// <summary>
    /// Diagonal helpers switch with Play instead of CrossFade, so the change happens at once with
    /// no blend.
    /// </summary>
    public void PlayerRunDiagonal()
    {
        GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponForwAnim.name, PlayMode.StopAll);

    }
    public void HorseRunDiagonal()
    {
        horseGameObject.animation.Play(HorseRunAnim.name, PlayMode.StopAll);
        GameObject.Find("ArcherPlayer").animation.Play(PlayerRunAnim.name, PlayMode.StopAll);

    }
    public void PlayerwalkDiagonal()
    {
        GameObject.Find("ArcherPlayer").animation.Play(playerwalkAnim.name, PlayMode.StopAll);

    }
    /// <summary>
    /// The rider plays PlayerRunAnim even though the horse walks.
    /// </summary>
    public void HorsewalkDiagonal()
    {
        horseGameObject.animation.Play(horsewalkAnim.name,PlayMode.StopAll);
        GameObject.Find("ArcherPlayer").animation.Play(PlayerRunAnim.name, PlayMode.StopAll);

    }

    /// <summary>
    /// The restart button loads scene index 0; static fields such as myTimer keep their values
    /// until Start resets them.
    /// </summary>
    public void OnGUI()
    {
        if (GUI.Button(new Rect(50, 200, 100, 100), "Restart"))
            Application.LoadLevel(0);
        GUI.Label(new Rect(500, 400, 500, 500), "camRotation.x:  " + camRotation.x + " " + "///////////" + "camRotation.y:  " + camRotation.y);
       
        // Fields update only while the countdown is positive, so after it goes negative they keep
        // their last values. For example, 7.25 gives 00:07:25.
        if(myTimer > 0)
        {
            minutes = (int)(myTimer / 60);
            seconds = (int)(myTimer % 60);
            fraction = (int)((myTimer * 100) % 100);
        }
       

        //update the label value
        textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
        // Shows the absolute stick axes that chose this frame's movement branch.
        GUI.Label(new Rect(100, 100, 1080, 200), "positions" + absJoyPos);

    }
    /// <summary>
    /// Called when the stick is centered, restoring the 10-second walk phase and clearing the
    /// displayed fields.
    /// </summary>
    public void resettimer()
    {
        minutes = 0;
        seconds = 0;
        fraction = 0;
        myTimer = 10;
    }
}
