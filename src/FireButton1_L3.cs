/*
 * Runs the player's on-screen combat controls. OnGUI reads touches over the fire, jump and
 * weapon-change areas, or the Left Control key in the Windows editor, plus the Horse and Weapon
 * Change buttons, and turns them into shared static flags and cooldown timers started with Invoke.
 * While fireAllowed is false, Update replays the attack animation for the selected weapon every
 * frame; for the bow it calls AttackWithBow, which moves the current arrow from the quiver to the
 * right hand in step with the animation's normalized time and fires it through projectile_L2.
 * checkHit runs three seconds after a fire press, plays the fire sound and casts a ray from the
 * main camera to place a dirt effect. Start must run first, because it resets the static flags,
 * sets animation layers and records each arrow's quiver pose, which AttackWithBow restores.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class FireButton1_L3 : MonoBehaviour
{
    private int touchCount;
    public Texture2D FireTexture;
    public Texture2D JumpTexture;
    public Texture2D WeaponChangeTexture;
    public Texture2D FireNot;

    /// <summary>
    /// A touch in rectFire sets this false. Only FireAllowedTrue sets it back to true, so the fire
    /// branch of OnGUI keeps running until that timer fires.
    /// </summary>
    private bool istexFire = true;
    /// <summary>
    /// These values are read once, when the component is created, so the Horse and Weapon Change
    /// buttons keep the size captured at that moment.
    /// </summary>
    private float SW = Screen.width, SH = Screen.height;
    private Rect rectFire;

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
    public GameObject prefebBlood, prefebDirt;
    public AudioClip FireSound;
    /// <summary>
    /// Reference resolution for the scale computed at the end of OnGUI; for example, a 1920 by 1200
    /// screen gives a factor of 1.5 on both axes.
    /// </summary>
    public float native_width = 1280;
    public float native_height = 800;
    public GameObject muzzelFlash;
    private RaycastHit hit;
    public Animation idle_Anim;
    [System.NonSerialized]
    public static float MAX_HEALTH;
    public GameObject player, horseOfPlayer, horseGameObject, playerHand;
    [System.NonSerialized]
    public static bool swordSelected, bowSelected, enableHorse;
    [System.NonSerialized]
    public static bool getOn, getOff;
    [System.NonSerialized]
    public static bool playIdleNow;
    private bool isShooting = true;
    /// <summary>
    /// Picks between the two unarmed or two sword clips: 1 selects the first clip and 0 the second.
    /// OnGUI re-rolls it with Random.Range(0, 2), whose integer upper bound is exclusive.
    /// </summary>
    public int forRandomAttack = 1;
    /// <summary>
    /// Weapon cycle counter. It is incremented before use and then reduced modulo 3, so it runs 1
    /// (unarmed), 2 (sword), 3 stored as 0 (bow), then back to 1.
    /// </summary>
    public int forWeapon = 1;
    [System.NonSerialized]
    public static bool noWeaponSelected = true;
    [System.NonSerialized]
    public static bool fireSelected;
    public bool startFireSound = false;
    public int enemyPower = 10;
    

    public Transform archer;
    public Transform sword;
    public Transform bow;
    public Transform quiver;
    public Transform[] arrows;
    public Transform horse;
    public Transform rightHand;
    /// <summary>
    /// Index of the arrow that AttackWithBow moves; it returns to 0 after the last arrow is shot.
    /// </summary>
    private int currentArrow = 0;
    /// <summary>
    /// Local pose of each arrow inside the quiver, captured in Start and used to put arrows back.
    /// </summary>
    private Vector3[] arrowsQuiverPosition;
    private Vector3[] arrowsQuiverRotation;
    /// <summary>
    /// Quiver pose of the arrow last taken by AttackWithBow; OnGUI uses it to return an arrow left
    /// in the hand when fire is released.
    /// </summary>
    public Vector3 tempArrowPos;
    public Vector3 tempArrowRot;
    /// <summary>
    /// Set during the early grab window of the bow animation and cleared once the arrow is shot, so
    /// each animation cycle shoots at most one arrow.
    /// </summary>
    private bool arrowGrabbed = false;
    private bool arrowGrabbed_Horse = false;

    
    [System.NonSerialized]
    public static bool jump = false;
    
    public stickTo_L3 stickToScript;

    private Rect rectJump;
    private  bool istexJump = true;
   
    private Rect rectWeapon;
    private bool istexWeaponChange = true;
    /// <summary>
    /// Gate for touch weapon changes; WeaponChangeAllowedTrue reopens it one second after a change.
    /// </summary>
    public bool weaponChangeAllowed = true;
    /// <summary>
    /// False while an attack runs. Update keeps playing the attack during this time, and
    /// FireAllowedTrue sets the flag back to true.
    /// </summary>
    public bool fireAllowed = true;
    [System.NonSerialized]
    public static bool fireClicked;
    public ZoomCamera_L3 zoomScript;
    public virtual void  Start()
    {
        // Static fields outlive scene loads, so they are reset here instead of relying on their
        // initializers.
        fireClicked = false;
        forWeapon = 1;
        noWeaponSelected = true;
        swordSelected = false;
        bowSelected = false;
        enableHorse = false;
        jump = false;
        playIdleNow = true;
        startFireSound = true;
        MAX_HEALTH = 1000;


        // These hit areas are tested against touch positions, which Unity measures from the
        // bottom-left of the screen. Width and height both use Screen.width, so each area is
        // square, for example 128 by 128 pixels on a 1280 by 800 screen.
        rectFire = new Rect(Screen.width * 0.85f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.1f);
        rectJump = new Rect(Screen.width * 0.85f, Screen.height*0.25f, Screen.width * 0.1f, Screen.width * 0.1f);
        rectWeapon = new Rect(Screen.width * 0.8f, Screen.height*0.65f, Screen.width * 0.1f, Screen.width * 0.1f);
        // Rect is a struct, so the inset is copied, edited and then assigned back.
        Rect inset = guiTexture.pixelInset;
        inset.x = Screen.width * 0.8f;
        inset.y = Screen.height * 0.1f;
        inset.width = Screen.width * 0.1f;
        inset.height = Screen.width * 0.1f;
        guiTexture.pixelInset = inset;

        // In legacy Animation, higher layers take priority over lower ones, so the attack clips on
        // layers 27 to 31 and 59 override lower-layer clips while they play.
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim1.name].layer = 27;
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim2.name].layer = 28;
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim1.name].layer = 29;
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim2.name].layer = 30;
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].layer = 31;
        horseGameObject.animation[HorseAttackWithBowAnim.name].layer = 49;
        GameObject.Find("ArcherPlayer").animation[PlayerAttackWithBowAnim.name].layer = 59;

        // AttackWithBow reads these arrays, so they must be filled before any bow attack.
        arrowsQuiverPosition = new Vector3[arrows.Length];
        arrowsQuiverRotation = new Vector3[arrows.Length];
        for (int i = 0; i < arrows.Length; i++)
        {
            arrowsQuiverPosition[i] = arrows[i].localPosition;
            arrowsQuiverRotation[i] = arrows[i].localRotation.eulerAngles;
        }
        // AttackWithBow turns the bowStringHand helper on and off through its disabled field.
        stickToScript = bow.parent.Find("bowStringHand").GetComponent("stickTo_L3") as stickTo_L3;
    }
    
    public virtual void  Update()
    {
        // Looked up by name every frame, which replaces any value set in the inspector.
        playerHand = GameObject.Find("Bip01 R Hand");
        // fireAllowed stays false from a fire touch until FireAllowedTrue runs, so this branch
        // restarts the matching attack on every frame of that cooldown.
        if (fireAllowed == false)
        {
            // Only the unarmed attack turns the hand collider on; the else branch turns it off
            // once the cooldown ends.
            if (noWeaponSelected == true)
                playerHand.collider.enabled = true;
            if (enableHorse == false)
            {
                if (noWeaponSelected == true)
                {
                    if (forRandomAttack == 1)
                        GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim1.name, PlayMode.StopAll);
                    if (forRandomAttack == 0)
                        GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim2.name, PlayMode.StopAll);
                }
                if (swordSelected == true)
                {

                    if (forRandomAttack == 1)
                        GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim1.name, PlayMode.StopAll);
                    if (forRandomAttack == 0)
                        GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim2.name, PlayMode.StopAll);

                }
                if (bowSelected == true)
                    AttackWithBow();
            }
            else
            {
                // While riding, only the bow attack plays.
                if (bowSelected == true)
                    AttackWithBow();
            }


        }
        else
            playerHand.collider.enabled = false;
    }

    
    public virtual void  OnGUI()
    {
        // Base button images, drawn on every GUI pass; the touch branches below draw them again.
        GUI.DrawTexture (new Rect (Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.width * 0.15f), FireTexture);
        GUI.DrawTexture (new Rect (Screen.width * 0.8f, Screen.height * 0.5f, Screen.width * 0.15f, Screen.width * 0.15f), JumpTexture);

        // Toggles riding and turns the zoom camera script off for 0.1 seconds. It also starts the
        // 0.9-second timers that clear getOn and getOff.
        if (GUI.Button(new Rect(SW * 0.7f, SH * 0.9f, 120, 60), "Horse"))
        {
            zoomScript.enabled = false;
            enableHorse = !enableHorse;
            playIdleNow = false;

            getOn = !getOn;

            // getOff is set only when mounting. On a dismount press, getOn becomes false, and
            // getOffFalse is scheduled only if getOff is still true from a mount less than 0.9
            // seconds earlier.
            if (getOn == true)
                getOff = true;
            if (getOn == true)
                Invoke("getOnFalse", 0.9f);
            if (getOff == true)
                Invoke("getOffFalse", 0.9f);

            // Dismounting also schedules playIdleNowTrue, which resets the player's local pose
            // after 0.9 seconds.
            if (enableHorse == false)
            {
                Invoke("playIdleNowTrue", 0.9f);
                Invoke("ZoomCameraTrue", 0.1f);
            }
            if (enableHorse == true)
                Invoke("ZoomCameraTrue", 0.1f);
        }
        // Same weapon cycle as the touch control below, but without its cooldown. For example,
        // when forWeapon is 2, a press selects the bow and stores 0, so the next press gives 1,
        // which is unarmed.
        if (GUI.Button(new Rect(SW * 0.8f, SH * 0.45f, 120, 60), "Weapon Change "))
        {
            forWeapon++;
            if (forWeapon == 1)
            {
                noWeaponSelected = true;
                swordSelected = false;
                bowSelected = false;
            }
            else if (forWeapon == 2)
            {
                noWeaponSelected = false;
                swordSelected = true;
                bowSelected = false;
            }
            else if (forWeapon == 3)
            {
                noWeaponSelected = false;
                swordSelected = false;
                bowSelected = true;
            }
            forWeapon %= 3;
        }



        // In the Windows editor, holding Left Control replaces the touch controls. OnGUI runs once
        // per GUI event, which can be several times per frame, so the attack and the checkHit
        // timer start on each pass while the key is held.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {

            if (Input.GetKey(KeyCode.LeftControl))
            {


                if (enableHorse == false)
                {
                    if (noWeaponSelected == true)
                    {
                        if (forRandomAttack == 1)
                            GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim1.name, PlayMode.StopAll);
                        if (forRandomAttack == 0)
                            GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim2.name, PlayMode.StopAll);
                    }
                    if (swordSelected == true)
                    {

                        if (forRandomAttack == 1)
                            GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim1.name, PlayMode.StopAll);
                        if (forRandomAttack == 0)
                            GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim2.name, PlayMode.StopAll);

                    }
                    if (bowSelected == true)
                    {
                        AttackWithBow();
                        Invoke("checkHit", 3f);
                        fireClicked = true;
                    }
                    else
                    {
                        // Non-bow attacks re-roll which of the two clips plays next and turn the
                        // string helper back on.
                        forRandomAttack = Random.Range(0, 2);
                        stickToScript.disabled = false;
                        fireClicked = false;
                    }
                }
                else
                {
                    if (bowSelected == true)
                    {
                        AttackWithBow();
                        Invoke("checkHit", 3f);
                        print("HorseAttack anim");
                    }
                }
            }
        }
        else
        {
            // A touch inside rectJump clears istexJump. The flag is set back to true within the
            // same pass, so it only marks this pass.
            for (int i = 0; i < Input.touchCount; ++i)
            {
                if (rectJump.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
                    istexJump = false;
            }

            if (istexJump == false)
            {
                istexJump = true;
                GUI.DrawTexture(new Rect(Screen.width * 0.8f, Screen.height * 0.5f, Screen.width * 0.15f, Screen.width * 0.15f), JumpTexture);
                // jump stays true until jumpFalse runs, after one second on foot or two seconds on
                // the horse, and no new timer starts in the meantime.
                if (jump == false)
                {
                    jump = true;
                    if (enableHorse == false)
                        Invoke("jumpFalse", 1f);
                    else
                        Invoke("jumpFalse", 2f);
                }
            }
            else
                GUI.DrawTexture(new Rect(Screen.width * 0.8f, Screen.height * 0.5f, Screen.width * 0.15f, Screen.width * 0.15f), JumpTexture);

            for (int i = 0; i < Input.touchCount; ++i)
            {
                if (rectWeapon.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
                    istexWeaponChange = false;
            }

            if (istexWeaponChange == false)
            {
                istexWeaponChange = true;
                GUI.DrawTexture(new Rect(Screen.width * 0.8f, Screen.height * 0.21f, Screen.width * 0.15f, Screen.width * 0.15f), WeaponChangeTexture);
                // Because of the one-second cooldown, a held touch advances the weapon at most
                // once per second.
                if (weaponChangeAllowed == true)
                {
                    weaponChangeAllowed = false;
                    Invoke("WeaponChangeAllowedTrue", 1f);
                    forWeapon++;
                    if (forWeapon == 1)
                    {
                        noWeaponSelected = true;
                        swordSelected = false;
                        bowSelected = false;
                    }
                    else if (forWeapon == 2)
                    {
                        noWeaponSelected = false;
                        swordSelected = true;
                        bowSelected = false;
                    }
                    else if (forWeapon == 3)
                    {
                        noWeaponSelected = false;
                        swordSelected = false;
                        bowSelected = true;
                    }
                    forWeapon %= 3;
                }
            }
            else
                GUI.DrawTexture(new Rect(Screen.width * 0.8f, Screen.height * 0.21f, Screen.width * 0.15f, Screen.width * 0.15f), WeaponChangeTexture);

            for (int i = 0; i < Input.touchCount; ++i)
            {
                if (rectFire.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
                    istexFire = false;
            }

            // Once istexFire is false, it stays false until FireAllowedTrue runs, so fireClicked
            // and fireSelected remain true for the whole cooldown.
            if (istexFire == false)
            {
                fireClicked = true;
                fireSelected = true;
                GUI.DrawTexture(new Rect(Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.width * 0.15f), FireTexture);
                // Starts one attack: checkHit runs after 3 seconds, and the cooldown ends after
                // 2.4 seconds for the bow or 0.7 seconds for other weapons, while Update plays the
                // animation.
                if (fireAllowed == true)
                {
                    fireAllowed = false;
                    if (bowSelected == true)
                    {
                        Invoke("checkHit", 3f);
                        Invoke("FireAllowedTrue", 2.4f);
                    }
                    else
                    {
                        Invoke("checkHit", 3f);
                        Invoke("FireAllowedTrue", 0.7f);
                    }
                }
            }
            else
            {
                // With no fire touch, this branch resets the attack state and hides the muzzle
                // flash.
                forRandomAttack = Random.Range(0, 2);
                fireSelected = false;
                fireClicked = false;
                GUI.DrawTexture(new Rect(Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.width * 0.15f), FireTexture);
                muzzelFlash.SetActiveRecursively(false);
                isShooting = false;

                // If fire is released while an arrow is still in the right hand, it goes back to
                // the quiver at the pose AttackWithBow last recorded.
                if (arrows[currentArrow].parent.name == "Bip01 R Hand")
                {
                    arrows[currentArrow].parent = quiver;
                    arrows[currentArrow].localPosition = tempArrowPos;
                    Quaternion temp = arrows[currentArrow].localRotation;
                    temp.eulerAngles = tempArrowRot;
                    arrows[currentArrow].localRotation = temp;
                }
            }
        }




        // Computes the scale factors from the reference resolution. They go into GUI.matrix only
        // after this pass's controls have already been drawn.
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;


        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
    }
    public virtual void  WeaponChangeAllowedTrue()
    {
        weaponChangeAllowed = true;
    }
    /// <summary>
    /// Ends the fire cooldown and clears the touch latch, so OnGUI resets the attack state on its
    /// next pass.
    /// </summary>
    public virtual void  FireAllowedTrue()
    {
        fireAllowed = true;
        istexFire = true;
    }
    /// <summary>
    /// The sound plays at most once every 2.5 seconds, enforced by the startFireSound gate. It also
    /// plays only when the SoundOn preference holds the string True.
    /// </summary>
    public virtual void  checkHit()
    {
        if (startFireSound == true)
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(FireSound, transform.position);
            startFireSound = false;
            Invoke("StartSoundAgain", 2.5f);
        }
        Ray ray;
        // The ray passes through a fixed viewport point near the screen centre, with a different
        // point while riding. Viewport coordinates run from 0 to 1, with the origin at the
        // bottom-left.
        if (enableHorse == false)
            ray = Camera.main.ViewportPointToRay(new Vector3(0.4666f, 0.5f, 0));
        else
            ray = Camera.main.ViewportPointToRay(new Vector3(0.46666f, 0.55222f, 0));
        fireClicked = true;

        // If nothing is hit, the method stops here. The debug lines below need a scene object
        // named RayPoint.
        if (!Physics.Raycast(ray, out hit))
            return;
        Vector3 rayPoint = GameObject.Find("RayPoint").transform.position;
        print(hit.collider.tag);
        Vector3 shotDirection = hit.point - rayPoint;
        Debug.DrawLine(rayPoint, hit.point, Color.red);
        Debug.DrawRay(hit.point, Vector3.Reflect(shotDirection, hit.normal), Color.green);

        // Only colliders tagged cube get the dirt effect, which is destroyed after a quarter of a
        // second.
        if (hit.collider.tag =="cube")
        {
            GameObject temp = (GameObject)Instantiate(prefebDirt, hit.point, transform.rotation);
            Destroy(temp, 0.25f);
        }
    }
    public virtual void  StartSoundAgain()
    {
        startFireSound = true;
    }
    public virtual void  jumpFalse()
    {
        jump = false;
    }

    public virtual void  getOnFalse()
    {
        getOn = false;
    }
    public virtual void  getOffFalse()
    {
        getOff = false;
    }

    /// <summary>
    /// Snaps the player back to its parent's origin, with zero local rotation.
    /// </summary>
    public virtual void  playIdleNowTrue()
    {
        playIdleNow = true;
        GameObject.Find("ArcherPlayer").transform.localPosition= new Vector3(0,0,0);
        GameObject.Find("ArcherPlayer").transform.localEulerAngles= new Vector3(0,0,0);
    }

    public virtual void  ZoomCameraTrue()
    {
        zoomScript.enabled = true;
    }

    /// <summary>
    /// Called every frame while the bow attack runs, and drives the arrow from the clip's
    /// normalized time. At 0.12 the draw starts, before 0.2 the arrow counts as grabbed, from
    /// 0.4375 to 0.74 the string helper is on, and past 0.75 the arrow is shot.
    /// </summary>
    public virtual void  AttackWithBow()
    {

        // The player clip is chosen by renaming the clip held in attackPlayerWithBowAnim and then
        // looking it up by that name.
        if (enableHorse == true)
        {
            attackPlayerWithBowAnim.name = "idleHorseBowShoot";
            horseGameObject.animation.CrossFade(HorseAttackWithBowAnim.name, 0.2f, PlayMode.StopAll);
        }
        else
            attackPlayerWithBowAnim.name = "shoot";
        print(attackPlayerWithBowAnim.name);
        GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithBowAnim.name, PlayMode.StopAll);
        isShooting = true;
        if (isShooting == true)
        {

            // Acts only once the clip is fully blended in, with a weight of 1. A normalized time
            // past 1 is set back to 0 so the cycle starts again.
            if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].weight == 1)
            {

                if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime > 1)
                    GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime = 0;

                if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime > 0.4375f && GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime < 0.74f)
                    stickToScript.disabled = false;
                else
                    stickToScript.disabled = true;

                Vector3 start = new Vector3();
                Vector3 end = new Vector3();
                Quaternion temp1 = new Quaternion();
                Quaternion temp2 = new Quaternion();
                float ANIM_START = 0.12f;

                // Each frame, the arrow is parented to the quiver to read its start pose, then to
                // the hand to read its end pose, and then placed between the two. It stays
                // parented to the hand.
                if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime > ANIM_START)
                {
                    arrows[currentArrow].parent = quiver;
                    arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
                    Vector3 quiverRotation = arrowsQuiverRotation[currentArrow];
                    Quaternion arrowtLocalOrientation = arrows[currentArrow].localRotation;
                    arrowtLocalOrientation.eulerAngles = quiverRotation;
                    arrows[currentArrow].localRotation = arrowtLocalOrientation;
                    tempArrowPos = arrowsQuiverPosition[currentArrow];
                    tempArrowRot = arrowsQuiverRotation[currentArrow];


                    start = arrows[currentArrow].position;
                    temp1 = arrows[currentArrow].rotation;

                    arrows[currentArrow].parent = rightHand;
                    arrows[currentArrow].localPosition = new Vector3(-0.19f, 0.04f, 0.05f);
                    Vector3 handRotation = new Vector3(0, 4.8f, 269.3f);
                    Quaternion handOrientation = arrows[currentArrow].localRotation;
                    handOrientation.eulerAngles = handRotation;
                    arrows[currentArrow].localRotation = handOrientation;

                    end = arrows[currentArrow].position;
                    temp2 = arrows[currentArrow].rotation;

                    float lerpTime ;
                    float slerpTime;

                    // lerpTime reaches 1 at 0.1 past ANIM_START; at time 0.17, for example, it is
                    // 0.5. slerpTime stays negative until 0.21, and Slerp clamps that to 0, so the
                    // arrow only starts turning after it has moved; slerpTime reaches 1 at about
                    // 0.377.
                    lerpTime = Mathf.Min((GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime - ANIM_START) * 10, 1);
                    slerpTime = Mathf.Min((GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime - ANIM_START - 0.09f) * 6, 1);


                    arrows[currentArrow].position = Vector3.Lerp(start, end, lerpTime);
                    arrows[currentArrow].rotation = Quaternion.Slerp(temp1, temp2, slerpTime);


                    // Only a cycle that passes through the window from 0.12 to 0.2 can shoot.
                    if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime < 0.2f)
                    {
                        arrowGrabbed = true;
                    }
                    if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime > 0.75f)
                    {
                        if (arrowGrabbed == true)
                        {
                            // Once projectile_L2 has shot the arrow, the next arrow becomes
                            // current.
                            projectile_L2 _projectile = arrows[currentArrow].GetComponent("projectile_L2") as projectile_L2;
                            _projectile.Shoot();
                            currentArrow++;

                            // After the last arrow is shot, GoBackToQuiver is called on it and
                            // every arrow is reset to its recorded quiver pose. With five arrows,
                            // for example, the fifth shot sets the index back to 0.
                            if (currentArrow >= arrows.Length)
                            {                               
                                _projectile.GoBackToQuiver();
                                currentArrow = 0;
                                for (int i = 0; i < arrows.Length; i++)
                                {
                                    arrows[i].parent = quiver;
                                    arrows[i].localPosition = arrowsQuiverPosition[i];
                                    Vector3 _quiverRotation = arrowsQuiverRotation[i];
                                    Quaternion _arrowtLocalOrientation = arrows[i].localRotation;
                                    _arrowtLocalOrientation.eulerAngles = _quiverRotation;
                                    arrows[i].localRotation = _arrowtLocalOrientation;
                                }

                            }

                            arrowGrabbed = false;
                        }

                        // Past 0.75, the current arrow is held in the quiver for the rest of the
                        // cycle.
                        arrows[currentArrow].parent = quiver;
                        arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
                        quiverRotation = arrowsQuiverRotation[currentArrow];
                        arrowtLocalOrientation = arrows[currentArrow].localRotation;
                        arrowtLocalOrientation.eulerAngles = quiverRotation;
                        arrows[currentArrow].localRotation = arrowtLocalOrientation;
                    }
                }

            }
        }
        else
        {

            arrows[currentArrow].parent = quiver;
            arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
            Vector3 quiverRotation = arrowsQuiverRotation[currentArrow];
            Quaternion arrowtLocalOrientation = arrows[currentArrow].localRotation;
            arrowtLocalOrientation.eulerAngles = quiverRotation;
            arrows[currentArrow].localRotation = arrowtLocalOrientation;

            stickToScript.disabled = true;
        }
    }
}
