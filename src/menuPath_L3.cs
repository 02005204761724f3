using UnityEngine;

/// <summary>
/// Walks a character through patrolPoints in order, pausing a random time at each, with its clip
/// chosen by the current point index.
/// </summary>
[System.Serializable]
public class menuPath_L3 : MonoBehaviour {
	public Transform[] patrolPoints;
	public float patrolWalkSpeed = 2;
	public AnimationClip patrolRunAnimation;
	public float delayAtPatrolPointMin = 2;
	public float delayAtPatrolPointMax = 5;

	public Transform player;

	private PatrolBehaviorState34 patrolBehaviorState;
	private int patrolPointIndex;
	private float timeToWaitBeforeNextMove;

	private Vector3 rotatePlane;

	public void PlayRandomWalkAnimation () {
		player.animation.Play("crouchWalk", PlayMode.StopAll);
	}

	public void Start () {
		//initialize _patrolPointIndex to 0
		patrolPointIndex = 0;

		//when character first starts to patrol, patrol mode is set to move to next patrol point
		patrolBehaviorState = PatrolBehaviorState34.MovingToNextPatrolPoint;

		//time to wait is set to -1 since there is no waiting at creation
		timeToWaitBeforeNextMove = -1;
		player.animation.Play("crouchWalk", PlayMode.StopAll);
	}

	public Vector3 GetCurrentDestination () {
		// patrolPoints must hold at least one point or this index is out of range.
		return patrolPoints[patrolPointIndex].position;
	}

	//increments the patrolPointIndex value, back to 0 if the patrol point index passes the last patrol point
	public void ChooseNextDestination () {
		patrolPointIndex++;
		// Wraps to the first point; with three points the order runs 0, 1, 2, 0.
		if (patrolPointIndex >= patrolPoints.GetLength(0))
		{
			patrolPointIndex = 0;
		}
	}

	public void UpdateMovingToNextPatrolPoint () {
		Vector3 curDest = GetCurrentDestination();
		//reset characters forward direction towards the next patrol point
		transform.forward = (curDest - transform.position);

		//move character in the forward direction towards the next patrol point
		transform.Translate(Vector3.forward * patrolWalkSpeed * Time.deltaTime);

		float remainingDistance = (curDest - transform.position).magnitude;

		// Arrival counts within 0.5 units of the point.
		if (remainingDistance < 0.5f)
		{
			//set time to wait before next move upon reaching the current patrol point
			timeToWaitBeforeNextMove = Random.Range(delayAtPatrolPointMin, delayAtPatrolPointMax);

			//set state to waiting for next move upon reaching the current patrol point
			patrolBehaviorState = PatrolBehaviorState34.WaitingForNextMove;
		}
	}

	public void UpdateWaitingForNextMove () {
		// Turns toward the next point while waiting; the wrap from index 2 back to point 0 matches
		// a three-point route.
		if (patrolPointIndex == 2) {
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(patrolPoints[0].position - transform.position), Time.deltaTime * 20);
		}
		else
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(patrolPoints[patrolPointIndex + 1].position - transform.position), Time.deltaTime * 20);

		timeToWaitBeforeNextMove -= Time.deltaTime;

		// Moving resumes when under 1, not 0, so the default 2 to 5 second range gives pauses of 1
		// to 4 seconds.
		if (timeToWaitBeforeNextMove < 1)
		{
			//choose next destination after the character is done waiting for 'timeToWaitBeforeNextMove'
			ChooseNextDestination();
			patrolBehaviorState = PatrolBehaviorState34.MovingToNextPatrolPoint;
		}
	}

	public void Update () {
		// The clip follows the index of the point being walked to or waited at.
		if (patrolPointIndex == 0)
			player.animation.Play("walk", PlayMode.StopAll);
		else if (patrolPointIndex == 1) {
			if (!player.animation.IsPlaying("swordStance")) player.animation.Play("walk", PlayMode.StopAll);
			player.animation.CrossFade("swordStance", 2, PlayMode.StopAll); }
		else if (patrolPointIndex == 2)
			player.animation.CrossFade("swordStrike1", 1, PlayMode.StopAll);

		if (patrolBehaviorState == PatrolBehaviorState34.MovingToNextPatrolPoint)
		{
			UpdateMovingToNextPatrolPoint();
		}
		else if (patrolBehaviorState == PatrolBehaviorState34.WaitingForNextMove)
		{
			UpdateWaitingForNextMove();
		}
	}

	public void LateUpdate () {
		// Runs after movement, so any height change from Translate along a tilted forward is
		// undone and the character stays at -66.6.
		transform.position = new Vector3(transform.position.x, -66.6f, transform.position.z);
	}
}
