using UnityEngine;

/// <summary>
/// The last ride of level 1: getonFakeHorse_L1 enables it once the player is back on the horse. The
/// rig runs along patrolPoints, and at the last point the mission is complete.
/// </summary>
[System.Serializable]
public class FakeHorseFinalRun_L1 : MonoBehaviour
{
	public virtual void Start()
	{
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState15.MovingToNextPatrolPoint;
	}

	public virtual Vector3 GetCurrentDestination()
	{
		return patrolPoints[patrolPointIndex].position;
	}

	public virtual void UpdateMovingToNextPatrolPoint()
	{
		Vector3 current = GetCurrentDestination();

		this.transform.forward = current - transform.position;

		this.transform.Translate(Vector3.forward*patrolWalkSpeed*Time.deltaTime);

		if((GetCurrentDestination()-transform.position).magnitude<0.5f)
		{
			patrolPointIndex++;
			if(patrolPointIndex>=patrolPoints.GetLength(0))
				patrolBehaviorState = PatrolBehaviorState15.WaitingForNextMove;
		}
	}

	public virtual void Update()
	{
		if(patrolBehaviorState == PatrolBehaviorState15.MovingToNextPatrolPoint)
		{
			horse.animation.Play("horseRun",PlayMode.StopAll);
			player.animation.Play("runHorse",PlayMode.StopAll);
			UpdateMovingToNextPatrolPoint();
		}
		else
			DisableScript();
	}

	public virtual void DisableScript()
	{
		// Nothing else sets it: GameController1 shows the mission-complete screen from here on.
		GameController1.missionComplete = true;
		((FakeHorseFinalRun_L1)transform.GetComponent(typeof(FakeHorseFinalRun_L1))).enabled = false;
	}

	public float patrolWalkSpeed = 10.0f;
	private PatrolBehaviorState15 patrolBehaviorState;
	public Transform [] patrolPoints;
	private int patrolPointIndex;

	public GameObject horse;
	public Transform player;
}
