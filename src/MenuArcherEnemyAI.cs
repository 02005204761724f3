/*
 * An archer enemy that, while the player is within the activation distance, turns toward and walks
 * at the player until within attackDist, then stands frozen and loops its attack clip, spawning an
 * arrow prefab near the end of each cycle. Start caches the quiver arrows' starting poses, sets
 * the clip wrap modes and layers, and, if a cutscene camera is assigned, schedules switching to it
 * at 3 s and back at 11 s. Each frame, Update chooses between chasing and Attack. Attack gates
 * each shot through fireBow, which an Invoke restores 1.5 s later. Rigidbody constraints are
 * frozen out of range, during falls and while attacking, and are cleared only in the chase branch.
 */
using UnityEngine;

[System.Serializable]
public class MenuArcherEnemyAI : MonoBehaviour
{
    /// <summary>
    /// At or below this distance from _me to player, Update attacks instead of chasing.
    /// </summary>
    public float attackDist = 5;
    public Transform player;
    public AnimationClip moveAnim;
    public AnimationClip attackAnim1;
    public AnimationClip attackAnim2;
    public AnimationClip attackAnim3;
    public AnimationClip idleAnim;
    public AudioClip zombieFootStep;
    public AudioClip zombieAttack1, zombieAttack2;
    public AudioClip playerHit1, playerHit2;

    public Transform model;
    private Transform _me;
    public Transform enemyForDist;
    public Transform playerForDist;
    private float tempspeed;
    public int enemyActivationDistance = 30; // the distance between player and enemy under which we will see the enemy
    public float localSpeed = 5.0f;
    private bool isZombieHit;
    private bool isZombieRun;
    [System.NonSerialized]
    public static bool isZombieHitPlayer;

    // this is global variable used for esteblish texture and allpying for drawing the texture
    public bool isDrawBloodTexture;
    public Texture bloodTexture;
    private float time;
    private float alpha;

    //Archer
    private bool isShooting = true;

    private int currentArrow;
    /// <summary>
    /// Filled in Start with each arrow's starting local position, index-matched to arrows.
    /// </summary>
    private Vector3[] arrowsQuiverPosition;
    private Vector3[] arrowsQuiverRotation;
    public Transform[] arrows;

    public Transform quiver;
    private bool arrowGrabbed;
    public Vector3 tempArrowPos;
    public Vector3 tempArrowRot;
    public Transform rightHand;

    public stickTo_L2 stickToScript;
    public GameObject findStickToScript;
    public GameObject arrowEnemy;
    public GameObject arrowEnemyPrefab;
    public GameObject arrowEnemyhand;
    public GameObject mycamera;
    public GameObject fireButton;
    public GameObject mainCamera;
    /// <summary>
    /// Attack clears this when it fires and fireBowTrue restores it 1.5 s later, so at most one
    /// arrow spawns per 1.5 s.
    /// </summary>
    public bool fireBow = true;
    private float damage = 0.5f;

    public void Start()
    {
		// Both Invoke calls name their methods by string, so renaming EnemyCamera or CameraChange
		// silently stops the handoff.
		if (mycamera) {
			Invoke ("EnemyCamera", 3f);
			Invoke ("CameraChange", 11.0f);
		}
        fireBow = true;
			arrowEnemyhand.renderer.enabled = false;
        // Keeps the inspector speed so the chase can restore it after Attack's branch sets
        // localSpeed to 0.
        tempspeed  = localSpeed;
        // get me
			if (!_me) _me = transform;

        // setup animations
        model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
        model.animation[attackAnim1.name].wrapMode = WrapMode.Loop;
        model.animation[attackAnim2.name].wrapMode = WrapMode.Loop;
        model.animation[attackAnim3.name].wrapMode = WrapMode.Loop;
        model.animation[idleAnim.name].wrapMode = WrapMode.Once;

        // instantiate texture
        bloodTexture = (Texture)Resources.Load("damage", typeof(Texture));

        //Archer
        // position all the arrows at quiver
        arrowsQuiverPosition = new Vector3[arrows.Length];
        arrowsQuiverRotation = new Vector3[arrows.Length];

        // The clip layers are assigned inside this loop, so with an empty arrows array they are
        // not set here; Attack still sets layer 100 on attackAnim1 each frame.
        for (int i=0; i<arrows.Length; i++)
        {
			arrowsQuiverPosition[i]= arrows[i].localPosition;
			arrowsQuiverRotation[i]= arrows[i].localRotation.eulerAngles;
			model.animation[attackAnim1.name].layer = 100;
			model.animation[attackAnim2.name].layer = 101;
			model.animation[attackAnim3.name].layer = 102;
        }
    }

    public void Update()
    {
        // only  do anythings if player is near enough to the enemy
        if (Vector3.Distance(playerForDist.position, enemyForDist.position) <= enemyActivationDistance){

				// Fall clips freeze the body, and the inner check below skips all chase movement
				// until they end.
				if (model.transform.animation.IsPlaying("fallBack") || model.transform.animation.IsPlaying("fallToFace"))
					rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                // need chase
                if (Vector3.Distance(_me.position, player.position) > attackDist)
                {
					arrowEnemyhand.renderer.enabled = false;

					if (!model.transform.animation.IsPlaying("hit1") && !model.transform.animation.IsPlaying("fallBack") && !model.transform.animation.IsPlaying("fallToFace"))
					{
					model.animation.Stop(attackAnim1.name);
                    localSpeed = tempspeed;
                    isZombieHitPlayer = false; //we are not attacking and not turn the forword vector
                    // look at player
                    _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9);
                    // Keeps only the yaw, so the body never tilts when the player stands higher or
                    // lower.
                    _me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);

                    // move
                    var forward = _me.TransformDirection(0, 0, localSpeed);
                    // An attack, a fall or being out of range froze the body; the chase frees it.
                    rigidbody.constraints = RigidbodyConstraints.None;
                    // Speed is in units per second: localSpeed 5 over a 0.02 s frame moves 0.1
                    // units along the facing.
                    rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y,rigidbody.position.z)+forward* Time.deltaTime);

                    // play move animation
                    model.animation.Play(moveAnim.name);

                    // play footsteps sound
                    if (!isZombieRun)
                    {
                        // This guard schedules ZombieRun once per stretch of chasing; Attack
                        // clears it again.
                        isZombieRun = true;
                        // zombie foot step sound
                        Invoke("ZombieRun", 0.5f);
                    }
					}
                }
                // need attack!
                else if (Vector3.Distance(_me.position, player.position) <= attackDist)
                {
                    // Zeroed while attacking; the chase branch restores it from tempspeed.
                    localSpeed = 0;
                    Attack();
                   rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                }
                else
                {
                    model.animation[attackAnim1.name].layer = 100;
                    localSpeed = tempspeed;
                }
        }
        else rigidbody.constraints = RigidbodyConstraints.FreezeAll;
    }
    /**************** Attack ****************/
    // ATTACK!!!!
    public void Attack()
    {

        // The hand arrow shows for the first 86% of the clip and hides after, matching the release
        // point checked below.
        if(model.animation[attackAnim1.name].normalizedTime >= 0.86f)
			{
				arrowEnemyhand.renderer.enabled = false;
			}
			else
			{
				arrowEnemyhand.renderer.enabled = true;
			}
            // A hit or fall returns before the attack clip plays, so no arrow fires, though the
            // hand arrow visibility was already updated.
            if (model.animation.IsPlaying("fallBack") || model.animation.IsPlaying("fallToFace") || model.animation.IsPlaying("hit1"))
				return;
			
			model.animation.Play(attackAnim1.name);
			model.animation[attackAnim1.name].layer = 100;

            // For example, at normalizedTime 0.9 with fireBow true, one prefab spawns at
            // arrowEnemy's pose and fireBow stays false until fireBowTrue runs.
            if ((model.animation[attackAnim1.name].normalizedTime > 0.86f) && (fireBow == true))
            {
				var missile = (GameObject) Instantiate (arrowEnemyPrefab, arrowEnemy.transform.position, arrowEnemy.transform.rotation);
				fireBow = false;
				Invoke ("fireBowTrue", 1.5f);
            }
			// Past 0.98 the clip is rewound to 0, so each cycle crosses the 0.86 release point
			// again.
			if (model.animation[attackAnim1.name].normalizedTime > 0.98f)
			{
				model.animation[attackAnim1.name].normalizedTime = 0;
			}

			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9);
            _me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);

                isZombieRun = false;

    }

    /**************** Check Zombie emission of hit percetation ****************/
    public void ZombieHitPlayer()
    {
            // The int overload of Random.Range excludes its max, so randomSound is 0 or 1 with even odds.
            int randomSound = Random.Range(0,2);
            // The volume scale of 2 doubles the source's level for this clip.
            if (randomSound == 0) audio.PlayOneShot(zombieAttack1, 2);
          	else audio.PlayOneShot(zombieAttack2, 2);
        isZombieHit = false;
    }

    /**************** Check Zombie run ****************/
    public void ZombieRun()
    {
    }

    /**************** Player hit ****************/
    public void PlayerHit()
    {
			audio.PlayOneShot (playerHit1, 2);
    }

    /**************** Blood texture ****************/
    public void ForDrawingBloodTexture()
    {
        isDrawBloodTexture = false;
    }

    /**************** Enemy Camera ****************/
    public void EnemyCamera()
    {
		// Only the guarded path is scheduled by Start, which also requires mycamera.
		if (mycamera) {
			mycamera.SetActive (true);
			fireButton.SetActive (false);
			mainCamera.SetActive (false);
		}
    }

    /**************** Camera change ****************/
    public void CameraChange()
    {
			mycamera.SetActive (false);
			fireButton.SetActive (true);
			mainCamera.SetActive (true);
    }
    /// <summary>
    /// Invoked by name from Attack, so its spelling must match the string there.
    /// </summary>
    public void fireBowTrue()
    {
        fireBow = true;
    }
}
