using UnityEngine;

/// <summary>
/// Scripted walk of the player along patrolPoints. Player control is off during the walk and turned
/// back on near point 1.
/// </summary>
[System.Serializable]
public class PatrolBehaviorNext2_L2 : MonoBehaviour {
	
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
	private PatrolBehaviorState10 patrolBehaviorState;
	
	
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
	public GameObject playerRotation;
	public AudioClip playerWalkSound;
	
	public void PlayRandomWalkAnimation()
	{
		horse.animation.Play("horseRun",PlayMode.StopAll);
		
	}
	
	public void Start()
	{
		// Resets the playerRotation child so the walk starts from its parent's pose.
		playerRotation.transform.localPosition = new Vector3(0,0,0);
		playerRotation.transform.localEulerAngles = new Vector3(0,0,0);
		// Delayed 0.01 s, so the controls are switched off on a later frame than Start.
		Invoke("Disabling", 0.01f);
		// Start out move towards the first waypoint
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState10.MovingToNextPatrolPoint;
		timeToWaitBeforeNextMove = -1.0f;
		// The walk sound plays twice, at 0.5 s and 3.3 s. The order of these two calls doesn't
		// matter.
		Invoke("PlayWalkAudio1", 3.3f);
		Invoke("PlayWalkAudio1", 0.5F);
	}
	
	public void PlayWalkAudio1()
	{
		print ("PlayWalkAudio1");
		// Plays only when the SoundOn preference is exactly "True". A missing key stays silent.
		if (PlayerPrefs.GetString("SoundOn") == "True")
		audio.PlayOneShot(playerWalkSound, 1.0F);
	}
	public void Disabling()
	{
		// Turns off what DisableScript turns back on: the fire button, player movement and the
		// game controller.
		FireButton.SetActive(false);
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
		
		// Within 0.5 units it switches to waiting, with a random delay from min to max.
		if ((GetCurrentDestination() - transform.position).magnitude < 0.5F)
		{
			timeToWaitBeforeNextMove = Random.Range (delayAtPatrolPointMin, delayAtPatrolPointMax);
			patrolBehaviorState = PatrolBehaviorState10.WaitingForNextMove;
		}
	}
	
	public void UpdateWaitingForNextMove ()
	{
		if(patrolPointIndex == 2)
		transform.rotation = Quaternion.Slerp(transform.rotation,	Quaternion.LookRotation(patrolPoints[0].position - transform.position), Time.deltaTime*0.5f);
		else{
		// The point after the current one must exist, so the array needs at least patrolPointIndex
		// + 2 entries.
		transform.rotation = Quaternion.Slerp(transform.rotation,	Quaternion.LookRotation(patrolPoints[patrolPointIndex + 1].position - transform.position), Time.deltaTime*20);
		rotatePlane = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
		transform.eulerAngles = rotatePlane;
		}
		timeToWaitBeforeNextMove -= Time.deltaTime;
		
		// Moving on below 1 s shortens each wait by one second.
		if (timeToWaitBeforeNextMove < 1.0f) {
			ChooseNextDestination();
			patrolBehaviorState = PatrolBehaviorState10.MovingToNextPatrolPoint;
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
			// walkBow starts, and in the same frame a 1 s crossfade to idle begins from it. That
			// matches the 1 s before control returns.
			player.animation.Play("walkBow",PlayMode.StopAll);
			player.animation.CrossFade("idle", 1.0f,PlayMode.StopAll);
            Invoke("DisableScript", 1);

		}
		if (patrolBehaviorState == PatrolBehaviorState10.MovingToNextPatrolPoint)
			UpdateMovingToNextPatrolPoint ();
		else if (patrolBehaviorState == PatrolBehaviorState10.WaitingForNextMove)
			UpdateWaitingForNextMove ();
		
	}
	
	public void LateUpdate()
	{
		
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		
	}
	
	/// <summary>
	/// Restores the three items Disabling switched off, then turns this script off so Update stops.
	/// </summary>
	public void DisableScript()
	{
		FireButton.SetActive(true);
		PlayerRelativeCont.enabled = true;
		GameControllerScript.enabled = true;
		((PatrolBehaviorNext2_L2)transform.GetComponent(typeof(PatrolBehaviorNext2_L2))).enabled = false;
	}

}
