using UnityEngine;

/// <summary>
/// Once every wolf group is down (setEnemyActive1 enables it, every frame from then on), the fake
/// horse runs along patrolPoints to the player; at the last point it stands and hands over to
/// getonFakeHorse_L1 on "Third Person Control new".
/// </summary>
[System.Serializable]
public class FakeHorseRun_L1 : MonoBehaviour
{
	public virtual void Start()
	{
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState14.MovingToNextPatrolPoint;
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
				patrolBehaviorState = PatrolBehaviorState14.WaitingForNextMove;
		}
	}

	public virtual void Update()
	{
		if(patrolBehaviorState == PatrolBehaviorState14.MovingToNextPatrolPoint)
		{
			animation.Play("horseRun",PlayMode.StopAll);
			UpdateMovingToNextPatrolPoint();
		}
		else
			DisableScript();
	}

	/// <summary>
	/// setEnemyActive1 enables this script again each frame, so this repeats until getonFakeHorse_L1
	/// hides the fake horse.
	/// </summary>
	public virtual void DisableScript()
	{
		animation.CrossFade("horseIdle",0.5f,PlayMode.StopAll);
		((getonFakeHorse_L1)GameObject.Find("Third Person Control new").GetComponent(typeof(getonFakeHorse_L1))).enabled = true;
		((FakeHorseRun_L1)transform.GetComponent(typeof(FakeHorseRun_L1))).enabled = false;
	}

	public float patrolWalkSpeed = 10.0f;
	private PatrolBehaviorState14 patrolBehaviorState;
	public Transform [] patrolPoints;
	private int patrolPointIndex;
}
