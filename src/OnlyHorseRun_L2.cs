using UnityEngine;

/// <summary>
/// Carries this object along patrolPoints with horse animations. It needs at least 3 points.
/// </summary>
[System.Serializable]
public class OnlyHorseRun_L2 : MonoBehaviour {
	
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
	private PatrolBehaviorState23 patrolBehaviorState;
	
	
	// Keeping track of the current patrol point
	private int patrolPointIndex = 0;
	// How long to wait before moving onto the next point
	private float timeToWaitBeforeNextMove = -1.0f;
	private Vector3 rotatePlane;
	public GameObject horse;
	
	public void PlayRandomWalkAnimation()
	{
		horse.animation.Play("horseRun",PlayMode.StopAll);
		
	}
	
	public void Start()
	{
		// Start out move towards the first waypoint
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState23.MovingToNextPatrolPoint;
		timeToWaitBeforeNextMove = -1.0f;
	}
	
	public void Disabling()
	{
		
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
		// Index wraps to 0 past the last point.
		if (patrolPointIndex >= patrolPoints.GetLength(0))
			patrolPointIndex = 0;
	}
	
	public void UpdateMovingToNextPatrolPoint ()
	{
		Vector3 destination = GetCurrentDestination();
		
		transform.forward = destination - transform.position;
		transform.Translate(Vector3.forward * patrolWalkSpeed * Time.deltaTime);
		
		// Arrival radius is 0.5 units. At 10 units/s and 0.02 s per frame, a step is 0.2 units.
		if ((GetCurrentDestination() - transform.position).magnitude < 0.5F)
		{
			timeToWaitBeforeNextMove = Random.Range (delayAtPatrolPointMin, delayAtPatrolPointMax);
			patrolBehaviorState = PatrolBehaviorState23.WaitingForNextMove;
		}
	}
	
	public void UpdateWaitingForNextMove ()
	{	
		// While headed for point 2 it turns slowly toward point 0. Otherwise it faces the
		// following point, which must exist at patrolPointIndex + 1.
		if(patrolPointIndex == 2)
		transform.rotation = Quaternion.Slerp(transform.rotation,	Quaternion.LookRotation(patrolPoints[0].position - transform.position), Time.deltaTime*0.5f);
		else{
		transform.rotation = Quaternion.Slerp(transform.rotation,	Quaternion.LookRotation(patrolPoints[patrolPointIndex + 1].position - transform.position), Time.deltaTime*20);
		rotatePlane = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
		transform.eulerAngles = rotatePlane;
		}
		timeToWaitBeforeNextMove -= Time.deltaTime;
		
		// The wait ends once the timer drops below 1, so a 2 to 5 s delay really waits 1 to 4 s.
		if (timeToWaitBeforeNextMove < 1.0f) {
			ChooseNextDestination();
			patrolBehaviorState = PatrolBehaviorState23.MovingToNextPatrolPoint;
		}
	}
	
	
	
	public void Update()
	{
		// Speed and animation depend on the point being approached: 10 toward point 0, 5 toward
		// point 1, and 2 with idle toward point 2.
		if(patrolPointIndex == 0)
		{
			patrolWalkSpeed = 10.0f;
			horse.animation.Play("horseWalk",PlayMode.StopAll);
		} else if(patrolPointIndex == 1)
		{
			patrolWalkSpeed = 5;
			horse.animation.CrossFade("horseWalk", 1.0f,PlayMode.StopAll);
		} else if(patrolPointIndex == 2)
		{
			patrolWalkSpeed = 2;
			horse.animation.CrossFade("horseIdle", 1.0f,PlayMode.StopAll);
			// This is scheduled every frame while heading to point 2. The first call disables this
			// script, and Update then stops.
			Invoke("DisableScript", 1);
		}
		if (patrolBehaviorState == PatrolBehaviorState23.MovingToNextPatrolPoint)
			UpdateMovingToNextPatrolPoint ();
		else if (patrolBehaviorState == PatrolBehaviorState23.WaitingForNextMove)
			UpdateWaitingForNextMove ();
		
	}
	
	public void LateUpdate()
	{
		
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		
	}
	
	/// <summary>
	/// Hands control to the component found on the object named "Third Person Control". Renaming
	/// that object breaks the lookup.
	/// </summary>
	public void DisableScript()
	{
		((petrolbehviorgeton_L2)GameObject.Find("Third Person Control").GetComponent(typeof(petrolbehviorgeton_L2))).enabled = true;
		((OnlyHorseRun_L2)transform.GetComponent(typeof(OnlyHorseRun_L2))).enabled = false;
	}


}
