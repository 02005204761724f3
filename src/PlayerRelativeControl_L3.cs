/*
 * Drives a third-person archer who can ride a horse, reading shared static flags on FireButton_L3
 * each frame. Start caches components, moves the body to an object named "PlayerSpawn" if one
 * exists, and gives each clip its own animation layer on the "ArcherPlayer" object and on the
 * horse. Update chooses idle, mount or dismount animations from those flags, turns the body and
 * camera pivot from the rotate joystick, and moves the CharacterController by input plus gravity;
 * while firing is selected it only turns. The public Run and walk methods hold no movement logic
 * and are not called within this class. OnGUI draws the flag states and a countdown taken from the
 * static myTimer.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerRelativeControl_L3 : MonoBehaviour {
 public Joystick_L3 moveJoystick;
 public Joystick_L3 rotateJoystick;
 public Transform cameraPivot;
 
 /// <summary>
 /// jumpSpeed sets how far the camera pivot pulls back while airborne: the default 8 gives a z goal
 /// of 8 * 0.25 = 2 units back.
 /// </summary>
 public float forwardSpeed = 1, backwardSpeed = 1, sidestepSpeed = 1, jumpSpeed = 8;
/// <summary>
/// Scales x and z of the normalized input direction while not grounded, so a full stick push moves
/// 0.25 units per second in the air instead of 1.
/// </summary>
public float inAirMultiplier = .25f;
 /// <summary>
 /// Degrees per second per unit of rotate joystick deflection: x yaws the body, y pitches the
 /// camera pivot.
 /// </summary>
 public Vector2 rotationSpeed = new Vector2(50, 25);
 public Vector2 absJoyPos;
 private Transform thisTransform;
 private CharacterController character;
 /// <summary>
 /// Per-axis state that Mathf.SmoothDamp reads and writes each frame; it must persist between
 /// frames for the smoothing to stay continuous.
 /// </summary>
 private Vector3 cameraVelocity;
 /// <summary>
 /// Accumulated fall speed while airborne; Update zeroes it after any Move that ends grounded, so
 /// it never carries over a landing.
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
 
 public AnimationClip runPlayerBackAnim; // back animation
 public AnimationClip runPlayerForwAnim; // front animation
 public AnimationClip runPlayerAimForwAnim; // front animation with bow
 public AnimationClip runPlayerAimBackAnim; // back animation with bow
 public AnimationClip runPlayerAimRightAnim; // right animation with bow
 public AnimationClip runPlayerAimLeftAnim; // left animation with bow
 public AnimationClip idlePlayerAnim; // idle animation
 
 public AnimationClip shootFrontPlayerAnim; // front shooting animation

 public AnimationClip deathAnim;

 public AudioClip FireSound;

 
 /// <summary>
 /// Countdown in seconds shared by every instance; Start and resettimer set it to 10, and OnGUI
 /// formats it for display.
 /// </summary>
 [System.NonSerialized]
 static public float myTimer;

 public bool startFireSound;
 private Transform cameraHorsePosition;
 private Quaternion cameraHorseRotation;
 private Vector3 cameraArcherPosition;
 private Quaternion cameraArcherRotation;

        public GameObject sword;
        public GameObject bow;
        public GameObject quiver;

        public Transform horse;
        public GameObject horseGameObject;
        public Transform cameraPivotParent;
        public Transform archer;

        
 public Vector2 camRotation;


 bool isEnabled;
 public bool moving;
 public Vector3 acceleration = Vector3.zero;
 
 /// <summary>
 /// Needs every clip field, the horse object, an object named "ArcherPlayer" and a clip state named
 /// "swordStance" on it, since each layer assignment dereferences them and throws a
 /// NullReferenceException if one is missing.
 /// </summary>
 public void Start () {
    minutes = 0;
    seconds = 0;
    fraction = 0;

    myTimer = 10;
    
    startFireSound = true;

    deathAnim.wrapMode = WrapMode.Loop;

    thisTransform = GetComponent(typeof(Transform)) as Transform;
    character = GetComponent(typeof(CharacterController)) as CharacterController;

    // If no object named PlayerSpawn exists, the body keeps its scene position.
    GameObject pSpawn = GameObject.Find("PlayerSpawn");
    if (pSpawn)
        thisTransform.position = pSpawn.transform.position;
    // Each clip gets a distinct layer; in legacy Animation higher layers take weight first when
    // several states play at once, so these numbers decide which clip wins in a blend. The rider
    // uses 21–41, 50–59, 61, 62 and 67; the horse uses 42–49 and 60.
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
    GameObject.Find("ArcherPlayer").animation["swordStance"].layer = 67;
    
    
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

    // Records the main camera's world pose at start; Update later places the camera by local
    // position instead.
    cameraArcherPosition = Camera.main.transform.position;
    cameraArcherRotation = Camera.main.transform.rotation;
    cameraHorseRotation.eulerAngles= new Vector3(0,0,0);

  }

/// <summary>
/// Disabling this component stops Unity calling its Update and OnGUI, so after this call no input
/// is read and the HUD is no longer drawn.
/// </summary>
public virtual void OnEndGame() {
    moveJoystick.Disable();
    rotateJoystick.Disable();
    enabled = false;
}

 public void Update () {
  
  // Application.Quit has no effect when running inside the editor.
  if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
  
  
  // At zero or negative health the rider fades to "swordStance" and the whole else branch,
  // including movement and rotation, is skipped for that frame.
  if (FireButton_L3.MAX_HEALTH <= 0 )
    {
      GameObject.Find("ArcherPlayer").animation.CrossFade("swordStance", 0.5f, PlayMode.StopAll);
    }
  else
  {
  // The "getHit" check keeps a hit reaction that is already playing from being cut off by the idle
  // fade.
  if (FireButton_L3.fireAllowed){
  if  (!GameObject.Find("ArcherPlayer").animation.IsPlaying("getHit"))
    GameObject.Find("ArcherPlayer").animation.CrossFade(idlePlayerAnim.name, 0.2f, PlayMode.StopAll);
    }
       
       // This block runs on every frame the flags hold, not once per change; saddle visibility
       // follows enableHorse directly.
       if (FireButton_L3.enableHorse) { // if enable horse = true then take the archer on the horse
        if (FireButton_L3.getOn)
            horseGameObject.animation.CrossFade(HorseGetOnAnim.name, 0.5f, PlayMode.StopAll);
        horse.Find("horseSaddle").renderer.enabled = true;
                
        } else {
        // Dismount clips fade only while getOff is set, but the reparenting and camera placement
        // below run on every frame without the horse, overwriting any other change to the camera's
        // local pose.
        if(FireButton_L3.getOff){
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerGetOffAnim.name, 0.5f, PlayMode.StopAll);
            horseGameObject.animation.CrossFade(HorseGetOffAnim.name, 0.5f, PlayMode.StopAll);
            }
             horse.Find("horseSaddle").renderer.enabled = false;
            archer.parent = cameraPivotParent;
            // Places the camera at (0.82, 0.70, -3.4) in its parent's space with zero local
            // rotation.
            Camera.main.transform.localPosition = new Vector3(0.8248644f, 0.703126f, -3.4f);
            Camera.main.transform.localEulerAngles = new Vector3(0, 0, 0);
            
        
        
        }
        
        
    // Rotation only applies on the ground. Joystick x yaws the whole body about world up, and y
    // pitches only the pivot. With x = 1, rotationSpeed.x = 50 and a 0.02 s frame, that is 1
    // degree of yaw. This turn is for firing frames, which return below; other frames turn at
    // the end of Update, so no frame turns twice.
    if (character.isGrounded && FireButton_L3.fireSelected) {
    camRotation = rotateJoystick.position;

    camRotation.x *= rotationSpeed.x;
    camRotation.y *= rotationSpeed.y;

    // Scaling by the frame time after the speed factors makes the turn rate independent of frame
    // rate.
    camRotation *= Time.deltaTime;

    thisTransform.Rotate(0, camRotation.x, 0, Space.World);
    // Rotating by the negated y value means pushing the stick up tilts the pivot upward.
    cameraPivot.Rotate(-camRotation.y, 0, 0);
    }
    
     // While firing is selected the frame ends here, so the body neither moves nor falls and the
     // camera pivot is not smoothed.
     if (FireButton_L3.fireSelected)
     return;

    

    Vector3 direction;
    // Keyboard axes drive movement only in the Windows editor; every other platform, including
    // other editors, reads the on-screen move joystick.
    if (Application.platform == RuntimePlatform.WindowsEditor)
            direction = thisTransform.TransformDirection(new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")));
        else
            direction = thisTransform.TransformDirection(new Vector3(moveJoystick.position.x, 0, moveJoystick.position.y));
    // Dropping y before normalizing keeps the step horizontal even if the body is tilted;
    // Normalize gives any nonzero input length 1 and leaves a near-zero vector at zero, so a
    // half-pushed stick moves as fast as a full one.
    direction.y = 0;
    direction.Normalize();

    Vector3 cameraGoal = Vector3.zero;
    // On foot, idle plays only while playIdleNow is set; when riding, the mounted idle plays
    // whenever getOn is clear and is held back while it is set, which leaves the mount clip
    // running.
    if(!FireButton_L3.enableHorse){
        if (FireButton_L3.playIdleNow){
        horse.Find("horseSaddle").renderer.enabled = false;
            if  (!GameObject.Find("ArcherPlayer").animation.IsPlaying("getHit"))
                GameObject.Find("ArcherPlayer").animation.CrossFade(idlePlayerAnim.name, 0.2f, PlayMode.StopAll);
            }
            }
            else
            {
            if (!FireButton_L3.getOn){
            if  (!GameObject.Find("ArcherPlayer").animation.IsPlaying("getHit"))
                GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerIdleAnim.name, 0.5f, PlayMode.StopAll);
                }
        }
            
            
        
    // The grounded branch is empty; only the airborne branch changes anything.
    if (character.isGrounded) {
    }
    else {
      // Gravity accumulates in velocity only in the air, so fall speed grows each frame: with
      // gravity -9.81 and 0.02 s frames, velocity.y reaches about -0.98 after 5 frames.
      velocity.y += Physics.gravity.y * Time.deltaTime;
      cameraGoal.z = -jumpSpeed*.25f;

      direction.x *= inAirMultiplier;
      direction.z *= inAirMultiplier;
    }


    // Physics.gravity is also added every frame as a constant downward speed, so even a grounded
    // controller is pushed down and stays in contact for isGrounded. Stick fully right, 0.02 s
    // frame: ((1,0,0) + (0,-9.81,0)) * 0.02 = (0.02, -0.196, 0).
    direction += velocity;
    direction += Physics.gravity;

    direction *= Time.deltaTime;

    // Move resolves collisions and updates isGrounded, so the checks below see the result of this
    // move.
    character.Move(direction);

    //kill the velocity when grounded
    if (character.isGrounded) velocity = Vector3.zero;


    //Smooth out the camera movement when in the air/dangling
    Vector3 cameraFollow = cameraPivot.localPosition;
    // Eases the pivot toward the goal with smooth times of 0.3 s on x and 0.5 s on z; on the
    // ground both goals are 0, in the air z heads to -2 to pull the camera back, and it returns
    // after landing. y is left as it is.
    cameraFollow.x = Mathf.SmoothDamp(cameraFollow.x, cameraGoal.x, ref cameraVelocity.x, .3f);
    cameraFollow.z = Mathf.SmoothDamp(cameraFollow.z, cameraGoal.z, ref cameraVelocity.z, .5f);

    cameraPivot.localPosition = cameraFollow;

 // Grounded frames without firing selected rotate here, after movement, so this frame's move uses
 // the heading from before the turn.
 if (character.isGrounded) {
    ///Camera/Rotation
    camRotation = rotateJoystick.position;

    camRotation.x *= rotationSpeed.x;
    camRotation.y *= rotationSpeed.y;

    camRotation *= Time.deltaTime;

    thisTransform.Rotate(0, camRotation.x, 0, Space.World);
    cameraPivot.Rotate(-camRotation.y, 0, 0);
    }
    }
 }
 
 /// <summary>
 /// Checks sword, then bow, then no weapon; if none of the three flags is set, nothing plays.
 /// </summary>
 public virtual void RunForward () { // animations of running Forward with sword, bow or without weapon
    if (FireButton_L3.swordSelected)  
        GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordForwAnim.name, 0.5f, PlayMode.StopAll);
    else if (FireButton_L3.bowSelected)
        GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowForwAnim.name, 0.5f, PlayMode.StopAll);
    else if (FireButton_L3.noWeaponSelected)
        GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponForwAnim.name, 0.5f, PlayMode.StopAll);
 }
 
 /// <summary>
 /// The horse plays the same run clip in every branch; only the rider's clip depends on the weapon.
 /// With no weapon flag set, neither changes.
 /// </summary>
 public virtual void RunForwardWithHorse () { // animations Forward with horse and sword, bow or without weapon
    if (FireButton_L3.swordSelected) {
        horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
        GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunSwordAnim.name, 0.5f, PlayMode.StopAll);
        }
    else if (FireButton_L3.bowSelected) {
        horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
        GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name, 0.5f, PlayMode.StopAll);
        }
    else if (FireButton_L3.noWeaponSelected){
        horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
        GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name, 0.5f, PlayMode.StopAll);
        }
 }
 
 public virtual void RunBackward () { // animations of running backward with sword, bow or without weapon
    if (FireButton_L3.swordSelected)
        GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordBackAnim.name, 0.5f, PlayMode.StopAll);
    else if (FireButton_L3.bowSelected)
        GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowBackAnim.name, 0.5f, PlayMode.StopAll);
    else if (FireButton_L3.noWeaponSelected)
        GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponBackAnim.name, 0.5f, PlayMode.StopAll);
 }
 
 /// <summary>
 /// Plays the same clips as RunForwardWithHorse, so moving backward looks the same as moving
 /// forward.
 /// </summary>
 public virtual void RunBackwardWithHorse () { // animations of running backward with horse and sword, bow or without weapon
    if (FireButton_L3.swordSelected) {
        horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
        GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunSwordAnim.name, 0.5f, PlayMode.StopAll);
        }
    else if (FireButton_L3.bowSelected) {
        horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
        GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name, 0.5f, PlayMode.StopAll);
        }
    else if (FireButton_L3.noWeaponSelected){
        horseGameObject.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
        GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name, 0.5f, PlayMode.StopAll);
        }
        
 }
 
 /// <summary>
 /// Uses the clips stored in the Right fields; without a weapon it starts the clip at once with
 /// Play instead of fading.
 /// </summary>
 public virtual void RunLeft () { // animations of running left with sword, bow or without weapon
    if (FireButton_L3.swordSelected)
        GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordRightAnim.name, 0.5f, PlayMode.StopAll);
    else if (FireButton_L3.bowSelected)
        GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowRightAnim.name, 0.5f, PlayMode.StopAll);
    else if (FireButton_L3.noWeaponSelected)
        GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponRightAnim.name, PlayMode.StopAll);
 }
 
 /// <summary>
 /// Plays the right-turn clips for horse and rider whatever weapon is selected.
 /// </summary>
 public virtual void RunLeftWithHorse () { // animations of running left with horse and sword, bow or without weapon
        horseGameObject.animation.CrossFade(HorseRightTurnAnim.name, 0.5f, PlayMode.StopAll);
        GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRightTurnAnim.name, 0.5f, PlayMode.StopAll);
 }
 
 /// <summary>
 /// Uses the clips stored in the Left fields, mirroring RunLeft.
 /// </summary>
 public virtual void RunRight () { // animations of running right with sword, bow or without weapon
    if (FireButton_L3.swordSelected)
        GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordLeftAnim.name, 0.5f, PlayMode.StopAll);
    else if (FireButton_L3.bowSelected)
        GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowLeftAnim.name, 0.5f, PlayMode.StopAll);
    else if (FireButton_L3.noWeaponSelected)
        GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponLeftAnim.name, PlayMode.StopAll);
 }
 
 public virtual void RunRightWithHorse () { // animations of running right with horse and sword, bow or without weapon
        horseGameObject.animation.CrossFade(HorseLeftTurnAnim.name, 0.5f, PlayMode.StopAll);
        GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerLeftTurnAnim.name, 0.5f, PlayMode.StopAll);
 }
 
 public virtual void playerwalkforward(){
 GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name, 0.5f, PlayMode.StopAll);
  }
 public virtual void horsewalkforward(){
  horseGameObject.animation.CrossFade(horsewalkAnim.name, 0.5f, PlayMode.StopAll);
  }
 /// <summary>
 /// Same clip as playerwalkforward; one walk clip serves both directions.
 /// </summary>
 public virtual void playerwalkbackward(){
 GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name, 0.5f, PlayMode.StopAll);
  }
 public virtual void horsewalkbackward(){
  horseGameObject.animation.CrossFade(horsewalkAnim.name, 0.5f, PlayMode.StopAll);
  }
 /// <summary>
 /// Play switches at once without a blend and ignores the weapon flags.
 /// </summary>
 public virtual void PlayerRunDiagonal(){
 GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponForwAnim.name, PlayMode.StopAll);
 }
 public virtual void HorseRunDiagonal(){
 horseGameObject.animation.Play(HorseRunAnim.name, PlayMode.StopAll);
 GameObject.Find("ArcherPlayer").animation.Play(PlayerRunAnim.name, PlayMode.StopAll);
 }
 public virtual void PlayerwalkDiagonal(){
 GameObject.Find("ArcherPlayer").animation.Play(playerwalkAnim.name, PlayMode.StopAll);
 }
 /// <summary>
 /// The rider plays the running clip over the horse's walk clip.
 /// </summary>
 public virtual void HorsewalkDiagonal(){
  horseGameObject.animation.Play(horsewalkAnim.name, PlayMode.StopAll);
  GameObject.Find("ArcherPlayer").animation.Play(PlayerRunAnim.name, PlayMode.StopAll);
 }
/// <summary>
/// Time parts kept between OnGUI calls; while myTimer is zero or below they keep their last values.
/// </summary>
int minutes;
int seconds;
int fraction;
string textTime;
  public virtual void OnGUI () {
    if (!(myTimer <= 0))
        {
                // Example: myTimer 75.25 gives 1 minute, 15 seconds and fraction 25 (7525 % 100),
                // shown as "01:15:25"; the start value 10 shows "00:10:00".
                minutes = (int) (myTimer/60);
                seconds = (int) (myTimer%60);
                fraction = (int) ((myTimer*100)%100);
        }
    
    textTime = System.String.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
    
    
    // The panel starts at one twentieth of the screen width and one thirtieth of its height and
    // spans 40% by 25%; label rects inside are relative to it.
    GUI.BeginGroup(new Rect(Screen.width/20, Screen.height/30 , Screen.width/2.5f, Screen.height/4));
    GUI.Box(new Rect(0, 0, Screen.width/2.5f, Screen.height/4), "");
sbyte j ;
// Each loop runs once with j fixed to the row index; row y is j * height / 12.5, so on a
// 720-pixel-high screen row 3 sits at 172.8.
for (j = 0; j<1; j++)
    GUI.Label(new Rect(Screen.width/17,j* Screen.height/12.5f  , Screen.width/4, Screen.height/15 ), "Fire allowed : " + FireButton_L3.fireAllowed);

for (j = 1; j<2; j++)
    GUI.Label(new Rect(Screen.width/17 , j* Screen.height/12.5f , Screen.width/4, Screen.height/15 ), "Aiming mode : " + FireButton_L3.aimingMode);

for (j = 2; j<3; j++)
    GUI.Label(new Rect(Screen.width/17 , j* Screen.height/12.5f , Screen.width/4, Screen.height/15 ), "Front run allowed : " + FireButton_L3.frontrun);

for (j = 3; j<4; j++)
    GUI.Label(new Rect(Screen.width/17 , j* Screen.height/12.5f , Screen.width/4, Screen.height/15 ), "Backward run allowed : " + FireButton_L3.backrun);

for (j = 4; j<5; j++)
    GUI.Label(new Rect(Screen.width/17 , j* Screen.height/12.5f , Screen.width/4, Screen.height/15 ), "Left run allowed : " + FireButton_L3.leftrun);

for (j = 5; j<6; j++)
    GUI.Label(new Rect(Screen.width/17 , j* Screen.height/12.5f , Screen.width/4, Screen.height/15 ), "Right run allowed : " + FireButton_L3.rightrun);

for (j = 6; j<7; j++)
    GUI.Label(new Rect(Screen.width/17 , j* Screen.height/12.5f , Screen.width/4, Screen.height/15 ), "Sword attack for good boy: " + FireButton_L3.attack);

for (j = 7; j<8; j++)
    GUI.Label(new Rect(Screen.width/17 , j* Screen.height/12.5f , Screen.width/4, Screen.height/15 ), "Sword attack for bad boy : " + FireButton_L3.attack_badboy);

for (j = 8; j<9; j++)
    GUI.Label(new Rect(Screen.width/17 , j* Screen.height/12.5f , Screen.width/4, Screen.height/15 ), "Jump allowed : " + FireButton_L3.jump);

for (j = 9; j<10; j++)
    GUI.Label(new Rect(Screen.width/17 , j* Screen.height/12.5f , Screen.width/4, Screen.height/15 ), "Jump forward allowed: " + FireButton_L3.jump_front);

for (j = 10; j<11; j++)
    GUI.Label(new Rect(Screen.width/17 , j* Screen.height/12.5f , Screen.width/4, Screen.height/15 ), "Jump left allowed : " + FireButton_L3.jump_left);

for (j = 11; j<12; j++)
    GUI.Label(new Rect(Screen.width/17 , j* Screen.height/12.5f , Screen.width/4, Screen.height/15 ), "Jump right allowed : " + FireButton_L3.jump_right);

for (j = 12; j<13; j++)
    GUI.Label(new Rect(Screen.width/17 , j* Screen.height/12.5f , Screen.width/4, Screen.height/15 ), "Jump backward allowed : " + FireButton_L3.jump_back);

for (j = 13; j<14; j++)
    GUI.Label(new Rect(Screen.width/17 , j* Screen.height/12.5f , Screen.width/4, Screen.height/15 ), "Don't allow to fire (no way) : " + FireButton_L3.dontfire);
    
for (j = 14; j<15; j++)
    GUI.Label(new Rect(Screen.width/17 , j* Screen.height/12.5f , Screen.width/4, Screen.height/15 ), "Shoot allowed: " + FireButton_L3.shoot);
    
for (j = 15; j<16; j++)
    GUI.Label(new Rect(Screen.width/17 , j* Screen.height/12.5f , Screen.width/4, Screen.height/15 ), "Jump animation finished : " + FireButton_L3.JumpFinished);

// Screen.width / 11 is integer division before doubling: a 1280-wide screen gives 116 * 2 = 232
// pixels from the panel's left edge.
for (j = 16; j<17; j++)
    GUI.Label(new Rect(Screen.width/11*2 , j* Screen.height/12.5f , Screen.width/4, Screen.height/15 ), "Time : " + textTime);
GUI.EndGroup();


  }
 /// <summary>
 /// Restores the countdown to 10 s and clears the display parts; OnGUI recomputes them on its next
 /// call because myTimer is then positive.
 /// </summary>
 public virtual void resettimer(){
 minutes = 0;
    seconds = 0;
    fraction = 0;
    myTimer = 10;
 }
}
