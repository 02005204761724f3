using UnityEngine;

/// <summary>
/// Walks the player rig along patrolPoints once the first wolf group is down; setEnemyActive1
/// enables it then and disables it when every group is down. Player control is off on the way and
/// comes back at the last point, where the rig stays.
/// </summary>
[System.Serializable]
public class AutoPathL1_2 : MonoBehaviour
{
	public virtual void Start()
	{
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState13.MovingToNextPatrolPoint;
		PlayerRelativeCont.enabled = false;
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
			// No wrap: past the last point the walk is over and the player takes over again.
			if(patrolPointIndex>=patrolPoints.GetLength(0))
			{
				patrolBehaviorState = PatrolBehaviorState13.WaitingForNextMove;
				PlayerRelativeCont.enabled = true;
			}
		}
	}

	public virtual void Update()
	{
		if(patrolBehaviorState == PatrolBehaviorState13.MovingToNextPatrolPoint)
		{
			player.animation.CrossFade("walk",0.2f,PlayMode.StopAll);
			UpdateMovingToNextPatrolPoint();
		}
	}

	public float patrolWalkSpeed = 2.0f;
	private PatrolBehaviorState13 patrolBehaviorState;
	public Transform [] patrolPoints;
	private int patrolPointIndex;

	public Transform player;
	public PlayerRelativeControl1 PlayerRelativeCont;
}
