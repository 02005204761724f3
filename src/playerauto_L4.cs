using UnityEngine;

/// <summary>
/// Level 4: enabled by getonanimation_L4 after the mount, runs the horse and rider along
/// patrolPoints without stopping. A tap makes the horse jump; collision_L4 scores a head hit
/// during the jump and only counts a tail hit while tailTrigger is true (no jump). The run stops
/// once collision_L4.gameover is set.
/// </summary>
[System.Serializable]
public class playerauto_L4 : MonoBehaviour
{
	public Transform[] patrolPoints;
	public float patrolWalkSpeed = 10.0f;
	public GameObject horse;
	public GameObject player;

	[System.NonSerialized]
	public static bool tailTrigger;

	private PatrolBehaviorState4 patrolBehaviorState;
	private int patrolPointIndex;

	public virtual void Start()
	{
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState4.MovingToNextPatrolPoint;
	}

	public virtual Vector3 GetCurrentDestination()
	{
		return patrolPoints[patrolPointIndex].position;
	}

	public virtual void ChooseNextDestination()
	{
		patrolPointIndex++;

		if(patrolPointIndex>=patrolPoints.GetLength(0))
			patrolPointIndex=0;
	}

	public virtual void UpdateMovingToNextPatrolPoint()
	{
		this.transform.forward = GetCurrentDestination() - transform.position;

		this.transform.Translate(Vector3.forward*patrolWalkSpeed*Time.deltaTime);

		// A run does not wait at its points: it heads for the next one at once.
		if((GetCurrentDestination()-transform.position).magnitude<0.5f)
			ChooseNextDestination();
	}

	public virtual void Update()
	{
		// Nothing sets the state back, so a crash ends the run for good.
		if(collision_L4.gameover)
			patrolBehaviorState = PatrolBehaviorState4.WaitingForNextMove;
		if(patrolBehaviorState != PatrolBehaviorState4.MovingToNextPatrolPoint)
			return;

		// A jump plays to its end before a new tap counts.
		if(Input.touchCount>0 && !horse.animation.IsPlaying("jump"))
			horse.animation.Play("jump",PlayMode.StopAll);
		tailTrigger = !horse.animation.IsPlaying("jump");

		UpdateMovingToNextPatrolPoint();

		if(tailTrigger)
			horse.animation.Play("horseRun",PlayMode.StopAll);
		player.animation.Play("runHorse",PlayMode.StopAll);
	}
}
