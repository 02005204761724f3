/*
 * Walks the object around patrolPoints in a loop using a two-state machine. Update moves it toward
 * the current point until it is within 0.5 units, then waits a random delay while turning toward
 * the next point, then advances the index. The index also drives the animation, and reaching point
 * 1 clears FireButton_L3.enableHorse. LateUpdate pins the height each frame.
 */
using UnityEngine;

public class HorsePath_L3 : MonoBehaviour 
{
	/// <summary>
	/// Needs at least one entry. Indices wrap, so with three points the order is 0, 1, 2, 0.
	/// </summary>
	public Transform[] patrolPoints;
	public float patrolWalkSpeed = 2.0f;
	public AnimationClip patrolRunAnimation;
	public float delayAtPatrolPointMin = 2.0f;
	public float delayAtPatrolPointMax = 5.0f;
	private PatrolBehaviorState1 patrolBehaviorState;
	private int patrolPointIndex;
	private float timeToWaitBeforeNextMove;
	private Vector3 rotatePlane;
	public GameObject player;
	void PlayRandomWalkAnimation(){}

	// Use this for initialization
	void Start () 
	{
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState1.MovingToNextPatrolPoint;
		timeToWaitBeforeNextMove = -1;
		animation["horseWalk"].layer = 40;
		animation.Play("horseWalk",PlayMode.StopAll);
		
	}

	Vector3 GetCurrentDestination()
	{
		return patrolPoints[patrolPointIndex].position;
	}
    
    void ChooseNextDestination()
	{
		patrolPointIndex++;
		if(patrolPointIndex >= patrolPoints.GetLength(0))
		{
			patrolPointIndex = 0;
		}
	}
	
	void UpdateMovingToNextPatrolPoint()
	{
		Vector3 destination = GetCurrentDestination();
		transform.forward = destination - transform.position;
			
		transform.Translate(Vector3.forward * patrolWalkSpeed * Time.deltaTime);
			


		// The distance includes height, and LateUpdate pins Y. A point whose Y differs from the
		// pinned value by 0.5 or more is therefore never reached.
		if((GetCurrentDestination() - transform.position).magnitude < 0.5f)
		{
			timeToWaitBeforeNextMove = Random.Range(delayAtPatrolPointMin, delayAtPatrolPointMax);
			patrolBehaviorState = PatrolBehaviorState1.WaitingForNextMove;
			
		}
	}
	
	void UpdateWaitingForNextMove()
	{
		int nextPointIndex = (patrolPointIndex + 1) % patrolPoints.Length;
		transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(patrolPoints[nextPointIndex].position - transform.position), Time.deltaTime * 20);
		

		timeToWaitBeforeNextMove -= Time.deltaTime;
		// Leaves once under 1 second remains, so the pause is about a second shorter than the
		// drawn delay: a draw of 3.5 waits roughly 2.5 s.
		if(timeToWaitBeforeNextMove < 1)
		{
			ChooseNextDestination();
			patrolBehaviorState = PatrolBehaviorState1.MovingToNextPatrolPoint;
		}

	}

	void Update()
	{

		player = GameObject.Find("ArcherPlayer");
		// At index 1 the horse switches to the idle shake and disables FireButton_L3.enableHorse.
		// This repeats every frame; the walk clip is replayed only while the shake is not playing,
		// so the shake's cross-fade is not restarted each frame.
		if (patrolPointIndex == 0)
		{
			animation.Play("horseWalk",PlayMode.StopAll);
		}

		else if (patrolPointIndex == 1)
		{
		    if (!animation.IsPlaying("horseIdleShake")) animation.Play("horseWalk",PlayMode.StopAll);
			animation.CrossFade("horseIdleShake",0.2f,PlayMode.StopAll);
			FireButton_L3.enableHorse = false;
		}
		if(patrolBehaviorState == PatrolBehaviorState1.MovingToNextPatrolPoint)
		{
			UpdateMovingToNextPatrolPoint();
		}
		
		else if(patrolBehaviorState == PatrolBehaviorState1.WaitingForNextMove)
		{
			UpdateWaitingForNextMove();
		}

	}

	void LateUpdate()
	{
		// Runs after movement, so any vertical drift from translating toward a point at another
		// height is cancelled every frame.
		transform.position = new Vector3(transform.position.x, -68.35529f, transform.position.z);
	}
}
