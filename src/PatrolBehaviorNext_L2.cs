using UnityEngine;

/// <summary>
/// Moves the player to a fixed spot, shows fakeHorse, walks to point 1 and crouches, then activates
/// nextWaypoints.
/// </summary>
[System.Serializable]
public class PatrolBehaviorNext_L2 : MonoBehaviour {
	
	// This script needs a path created in the editor as an array of Transform objects.
	// Here's an example of how that may look in the editor.  Here we have 4 waypoints at different locations.
	// We create a GameObject called "PatrolPoints" and put all the waypoints as children of PatrolPoints.
	//  - > PatrolPoints
	//     - > PatrolPoint1 (position 3, 0, 5)
	//     - > PatrolPoint2 (positoin 23, 0, 15)
	// etc. We'll then drag PatrolPoints to the patrolPoints array slot.	
	public Transform[] patrolPoints;
	
	// How fast the GameObject will move between the points
	public float patrolWalkSpeed = 2.0f;
	
	
	// Animation clip that will play while walking
	public AnimationClip patrolRunAnimation;
	
	
	// The *minimum* time the GameObject will stand around at each patrol point.
	public float delayAtPatrolPointMin = 2.0f;
	// The *maximum* time the GameObject will stand around at each patrol point.
	public float delayAtPatrolPointMax = 5.0f;
	private PatrolBehaviorState11 patrolBehaviorState;
	
	
	// Keeping track of the current patrol point
	private int patrolPointIndex = 0;
	// How long to wait before moving onto the next point
	private float timeToWaitBeforeNextMove = -1.0f;
	private Vector3 rotatePlane;
	public GameObject horse;
	public GameObject player;
	public GameObject playerCamera;
	public GameObject horseCamera;
	public GameController_L2 GameControllerScript;
	public GameObject FireButton;
	public PlayerRelativeControl_L2 PlayerRelativeCont;
	public GameObject nextWaypoints;
	public GameObject fakeHorse;
	public GameObject playerRotation;
	public AudioClip playerWalkSound;
	
	public void PlayRandomWalkAnimation()
	{
		horse.animation.Play("horseRun",PlayMode.StopAll);
		
	}
	
	public void Start()
	{
		playerRotation.transform.localPosition = new Vector3(0,0,0);
		playerRotation.transform.localEulerAngles = new Vector3(0,0,0);
		Invoke("Disabling", 0.01f);
		// Start out move towards the first waypoint
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState11.MovingToNextPatrolPoint;
		timeToWaitBeforeNextMove = -1.0f;
		// The walk sound plays immediately and again at 2.7 s, each time only if SoundOn is
		// "True".
		Invoke("PlayWalkAudio1", 2.7f);
		if (PlayerPrefs.GetString("SoundOn") == "True")
		audio.PlayOneShot(playerWalkSound, 1.0F);
	}
	
	public void PlayWalkAudio1()
	{
		print ("PlayWalkAudio1");
		if (PlayerPrefs.GetString("SoundOn") == "True")
		audio.PlayOneShot(playerWalkSound, 1.0F);
	}
	public void Disabling()
	{
		// World position is fixed here, and the object is found by name. Renaming "Third Person
		// Control" breaks this lookup.
		GameObject.Find("Third Person Control").transform.position = new Vector3(36.410F, -0.064F, 75.768F);
		fakeHorse.SetActive(true);
		FireButton.SetActive(false);
		// Player movement and the game controller stay off after this script ends, because
		// DisableScript here does not re-enable them.
		PlayerRelativeCont.enabled = false;
		GameControllerScript.enabled = false;
	}
	
	// The current patrol point is our destination.
	public Vector3 GetCurrentDestination ()
	{
		return patrolPoints[patrolPointIndex].position;
	}
	
	// Sets up moving towards the next patrol point.
	public void ChooseNextDestination ()
	{
		// Move to the next waypoint in array and loop around if we run off the end of the array
		patrolPointIndex++;
		if (patrolPointIndex >= patrolPoints.GetLength(0))
			patrolPointIndex = 0;
	}
	
	public void UpdateMovingToNextPatrolPoint ()
	{
		Vector3 destination = GetCurrentDestination();
		
		transform.forward = destination - transform.position;
		transform.Translate(Vector3.forward * patrolWalkSpeed * Time.deltaTime);
		
		// Within 0.5 units of the point it starts waiting for a random min to max delay.
		if ((GetCurrentDestination() - transform.position).magnitude < 0.5F)
		{
			timeToWaitBeforeNextMove = Random.Range (delayAtPatrolPointMin, delayAtPatrolPointMax);
			patrolBehaviorState = PatrolBehaviorState11.WaitingForNextMove;
		}
	}
	
	public void UpdateWaitingForNextMove ()
	{
		if(patrolPointIndex == 2)
		transform.rotation = Quaternion.Slerp(transform.rotation,	Quaternion.LookRotation(patrolPoints[0].position - transform.position), Time.deltaTime*0.5f);
		else{
		// The point after the current one must exist at patrolPointIndex + 1.
		transform.rotation = Quaternion.Slerp(transform.rotation,	Quaternion.LookRotation(patrolPoints[patrolPointIndex + 1].position - transform.position), Time.deltaTime*20);
		rotatePlane = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
		transform.eulerAngles = rotatePlane;
		}
		timeToWaitBeforeNextMove -= Time.deltaTime;
		
		// Waits end once the timer falls below 1 s, so a 2 to 5 s delay lasts 1 to 4 s.
		if (timeToWaitBeforeNextMove < 1.0f) {
			ChooseNextDestination();
			patrolBehaviorState = PatrolBehaviorState11.MovingToNextPatrolPoint;
		}
	}
	
	
	
	public void Update()
	{
		if(patrolPointIndex == 0)
		{
			patrolWalkSpeed = 2.0f;
			player.animation.Play("walk",PlayMode.StopAll);
		} else if(patrolPointIndex == 1)
		{
			patrolWalkSpeed = 2;
			// The 1 s crouch crossfade finishes about when DisableScript runs.
			player.animation.CrossFade("crouchBow", 1.0f,PlayMode.StopAll);
			Invoke("DisableScript", 1);
		}
		if (patrolBehaviorState == PatrolBehaviorState11.MovingToNextPatrolPoint)
			UpdateMovingToNextPatrolPoint ();
		else if (patrolBehaviorState == PatrolBehaviorState11.WaitingForNextMove)
			UpdateWaitingForNextMove ();
		
	}
	
	public void LateUpdate()
	{
		
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		
	}
	
	public void DisableScript()
	{
		// Activating nextWaypoints starts the following scripted stage before this one switches
		// itself off.
		nextWaypoints.SetActive(true);
		((PatrolBehaviorNext_L2)transform.GetComponent(typeof(PatrolBehaviorNext_L2))).enabled = false;
	}
}
