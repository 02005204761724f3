using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class FireButton_L3 : MonoBehaviour
{

    int touchCount;
    public Texture2D FireTexture;
    public Texture2D JumpTexture;
    public Texture2D WeaponChangeTexture;
    public Texture2D FireNot;
    bool istexFire = true;
    float SW = Screen.width, SH = Screen.height;
    private Rect rectFire;

    // animations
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

    static public float MAX_HEALTH;
    public GameObject prefebBlood;
    public GameObject prefebDirt;
    public AudioClip FireSound;
    public float native_width = 1280;
    public float native_height = 800;
    public GameObject muzzelFlash;
    private RaycastHit hit;
    public Animation idle_Anim;

    public GameObject player;
    public GameObject horseOfPlayer;
    public GameObject horseGameObject;
    static public bool noWeaponSelected;
    static public bool swordSelected = true;
    static public bool bowSelected;
    static public bool enableHorse = true;
    static public bool getOn;
    static public bool getOff;
    static public bool fireAllowed = true;
    static public bool playIdleNow;
    bool isShooting = true;
    public GameObject playerHand;
    public int forRandomAttack = 1;
    public int forWeapon = 1;

    static public bool fireSelected;
    public bool startFireSound;
    public int enemyPower = 10;

    public Transform archer, sword, bow, quiver;
    public Transform[] arrows;
    public Transform horse, rightHand;
    int currentArrow;
    Vector3[] arrowsQuiverPosition;
    Vector3[] arrowsQuiverRotation;
    public Vector3 tempArrowPos, tempArrowRot;
    bool arrowGrabbed;
    bool arrowGrabbed_Horse;

    static public bool jump;
    private Rect rectJump;
    bool istexJump = true;
    private Rect rectWeapon;
    bool istexWeaponChange = true;
    public bool weaponChangeAllowed = true;

    public stickTo_L3 stickToScript;

    static public bool fireClicked = false;
    // Flags the debug panel of PlayerRelativeControl_L3 prints.
    static public bool aimingMode, frontrun, backrun, leftrun, rightrun, attack, attack_badboy, jump_front, jump_left, jump_right, jump_back, dontfire, shoot, JumpFinished;
    public ZoomCamera_L3 zoomScript;
    // Use this for initialization
    void Start()
    {

        fireClicked = false;
        forWeapon = 1;
        noWeaponSelected = false;
        swordSelected = true;
        bowSelected = false;

        enableHorse = true;
        jump = false;
        playIdleNow = true;
        // Static, so a strike cut short by a pause and restart would leave fire off in the new attempt.
        fireAllowed = true;
        startFireSound = true;
        MAX_HEALTH = 1000;

        rectFire = new Rect(Screen.width * 0.85f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.1f);
        rectJump = new Rect(Screen.width * 0.85f, Screen.height * 0.25f, Screen.width * 0.1f, Screen.width * 0.1f);
        rectWeapon = new Rect(Screen.width * 0.8f, Screen.height * 0.65f, Screen.width * 0.1f, Screen.width * 0.1f);

        Rect inset = guiTexture.pixelInset;
        inset.x = Screen.width * 0.8f;
        inset.y = Screen.height * 0.1f;
        inset.width = Screen.width * 0.1f;
        inset.height = Screen.width * 0.1f;
        guiTexture.pixelInset = inset;

        GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim1.name].layer = 27;
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim2.name].layer = 28;
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim1.name].layer = 29;
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim2.name].layer = 30;
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].layer = 31;

        //horse
        horseGameObject.animation[HorseAttackWithBowAnim.name].layer = 49;
        GameObject.Find("ArcherPlayer").animation[PlayerAttackWithBowAnim.name].layer = 59;

        arrowsQuiverPosition = new Vector3[arrows.Length];
        arrowsQuiverRotation = new Vector3[arrows.Length];
        for (int i = 0; i < arrows.Length; i++)
        {
            arrowsQuiverPosition[i] = arrows[i].localPosition;
            arrowsQuiverRotation[i] = arrows[i].localRotation.eulerAngles;
        }

        stickToScript = (stickTo_L3)bow.parent.Find("bowStringHand").GetComponent("stickTo_L3");
    }

    // Update is called once per frame
    void Update()
    {

        if (fireAllowed == false)
        {

            if (noWeaponSelected == true)
            {
                playerHand.collider.enabled = true;
            }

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
                }
            }
            else
            {
                //attack with horse
                if (bowSelected == true)
                {
                    AttackWithBow();
                }
            }
        }
        else
            playerHand.collider.enabled = false;
    }
    void OnGUI()
    {

#if UNITY_EDITOR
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

                    Invoke("checkHit", 3.0f);
                    fireClicked = true;

                }
                else
                {
                    forRandomAttack = Random.Range(0, 2);
                    stickToScript.disabled = false;
                    fireClicked = false;
                }


            }
            else
            {
                //attack with horse
                if (bowSelected == true)
                {
                    AttackWithBow();
                    Invoke("checkHit", 3.0f);
                    fireClicked = true;
                    print("HorseAttack anim");
                }
            }
        }

#endif

        if (PlayerCollision_L3.playerHealth > 0 && AutoPath1_L3.OnFire)
        {
            for (var i = 0; i < Input.touchCount; i++)
            {
                if (rectFire.Contains(Input.GetTouch(i).position))
                {
                    if (Input.touchCount > 0)
                        istexFire = false;
                }
            }
        }
        if (istexFire == false)
        {
            fireClicked = true;
            fireSelected = true;
            if (PlayerCollision_L3.playerHealth > 0 && AutoPath1_L3.OnFire)
                GUI.DrawTexture(new Rect(Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.width * 0.15f), FireTexture);

            if (fireAllowed == true)
            {
                fireAllowed = false;
                if (bowSelected == true)
                {
                    Invoke("checkHit", 3.0f);
                    Invoke("FireAllowedTrue", 2.4f);
                }
                else
                {
                    Invoke("checkHit", 3.0f);
                    Invoke("FireAllowedTrue", 0.7f);
                }
            }
        }
        else
        {
            forRandomAttack = Random.Range(0, 2);
            fireSelected = false;
            fireClicked = false;

            if (PlayerCollision_L3.playerHealth > 0 && AutoPath1_L3.OnFire)
                GUI.DrawTexture(new Rect(Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.width * 0.15f), FireTexture);

            muzzelFlash.SetActiveRecursively(false);
            isShooting = false;

            if (arrows[currentArrow].parent.name == "Bip01 R Hand")
            {
                arrows[currentArrow].parent = quiver;
                arrows[currentArrow].localPosition = tempArrowPos;
                arrows[currentArrow].localEulerAngles = tempArrowRot;
            }
        }

        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

    }

    void WeaponChangeAllowedTrue()
    {
        weaponChangeAllowed = true;
    }

    void FireAllowedTrue()
    {
        playIdleNow = true;
        fireAllowed = true;
        istexFire = true;
    }

    void checkHit()
    {
        if (startFireSound == true)
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(FireSound, transform.position);
            startFireSound = false;
            Invoke("StartSoundAgain", 2.5f);
        }
        Ray ray;
        if (enableHorse == false)
            ray = Camera.main.ViewportPointToRay(new Vector3(0.4666f, 0.5f, 0));
        else
            ray = Camera.main.ViewportPointToRay(new Vector3(0.46666f, 0.55222f, 0));

        fireClicked = true;

        if (Physics.Raycast(ray, out hit))
        {

            Vector3 originPoint = GameObject.Find("RayPoint").transform.position;
            print(hit.collider.tag);
            Vector3 direction = (hit.point - originPoint);
            Vector3 reflectedVector = Vector3.Reflect(direction, hit.normal);

            Debug.DrawLine(originPoint, hit.point, Color.red);
            Debug.DrawRay(hit.point, reflectedVector, Color.green);

            //___dirt impact other objects
            if (hit.collider.tag == ("cube"))          // dirt impat cubes  (we looking for object specific tag in colliders)
            {
                GameObject dirtEffect = Instantiate(prefebDirt, hit.point, transform.rotation) as GameObject;                   // make effect instantiate in hit points
                Destroy(dirtEffect, 0.25f);                                                           // destroy the effect in some time
            }
        }
    }

    void StartSoundAgain()
    {
        startFireSound = true;
    }

    void jumpFalse()
    {
        jump = false;
    }

    void getOnFalse()
    {
        getOn = false;
    }

    public void getOffFalse()
    {
        getOff = false;
    }

    void playIdleNowTrue()
    {
        playIdleNow = true;
        GameObject.Find("ArcherPlayer").transform.localPosition = new Vector3(0, 0, 0);
        GameObject.Find("ArcherPlayer").transform.localEulerAngles = new Vector3(0, 0, 0);
    }
    void ZoomCameraTrue()
    {
        zoomScript.enabled = true;
    }

    void AttackWithBow()
    {
        // when on horse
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

            if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].weight == 1)
            {
                if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime > 1)
                    GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime = 0;
                if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime > 0.4375f && GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime < 0.74f)
                    stickToScript.disabled = false;
                else
                    stickToScript.disabled = true;

                Vector3 currentArrowPos = new Vector3();
                Vector3 targetArrowPos = new Vector3();
                Quaternion currentArrowRotPos = new Quaternion();
                Quaternion targetArrowRotPos = new Quaternion();

                float ANIM_OFFSET = 0.12f;

                if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime > ANIM_OFFSET)
                {
                    arrows[currentArrow].parent = quiver;
                    arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
                    arrows[currentArrow].localEulerAngles = arrowsQuiverRotation[currentArrow];

                    tempArrowPos = arrowsQuiverPosition[currentArrow];
                    tempArrowRot = arrowsQuiverRotation[currentArrow];

                    currentArrowPos = arrows[currentArrow].position;
                    currentArrowRotPos = arrows[currentArrow].rotation;

                    arrows[currentArrow].parent = rightHand;
                    arrows[currentArrow].localPosition = new Vector3(-0.19f, 0.04f, 0.05f);
                    arrows[currentArrow].localEulerAngles = new Vector3(0, 4.8f, 269.3f);

                    targetArrowPos = arrows[currentArrow].position;
                    targetArrowRotPos = arrows[currentArrow].rotation;
                    //lerping arrows in players hand
                    float lerpToHand = Mathf.Min((GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime - ANIM_OFFSET) * 10, 1);
                    float lerpInHand = Mathf.Min((GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime - ANIM_OFFSET - 0.09f) * 6, 1);

                    arrows[currentArrow].position = Vector3.Lerp(currentArrowPos, targetArrowPos, lerpToHand);
                    arrows[currentArrow].rotation = Quaternion.Slerp(currentArrowRotPos, targetArrowRotPos, lerpInHand);


                    if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime >= 0.2f)
                        arrowGrabbed = true;


                    if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime > 0.75f)
                    {
                        if (arrowGrabbed == true)
                        {
                            projectile_L2 controller = (projectile_L2)arrows[currentArrow].GetComponent("projectile_L2");
                            controller.Shoot();

                            currentArrow++;

                            if (currentArrow >= arrows.Length)
                            {
                                controller.GoBackToQuiver();

                                currentArrow = 0;
                            }

                            for (int i = 0; i < arrows.Length; i++)
                            {
                                arrows[i].parent = quiver;
                                arrows[i].localPosition = arrowsQuiverPosition[i];
                                arrows[i].localEulerAngles = arrowsQuiverRotation[i];
                            }
                            arrowGrabbed = false;
                        }

                        // send arrow back to quiver
                        arrows[currentArrow].parent = quiver;
                        arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
                        arrows[currentArrow].localEulerAngles = arrowsQuiverRotation[currentArrow];
                    }
                }
            }
        }
        else
        {
            arrows[currentArrow].parent = quiver;
            arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
            arrows[currentArrow].localEulerAngles = arrowsQuiverRotation[currentArrow];


            stickToScript.disabled = true;
        }
    }
}
