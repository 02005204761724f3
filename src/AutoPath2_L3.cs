using UnityEngine;

/// <summary>
/// The ride-out after the remount (AutoPath1_L3.playerIdle enables it): the rig rides along
/// patrolPoints on the running horse; past the last point the level is clear.
/// </summary>
[System.Serializable]
public class AutoPath2_L3 : MonoBehaviour
{
	public virtual void Start()
	{
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState33.MovingToNextPatrolPoint;
		// No fire button and no HUD while riding out.
		AutoPath1_L3.OnFire=false;
	}

	public virtual void UpdateMovingToNextPatrolPoint()
	{
		Vector3 current = patrolPoints[patrolPointIndex].position;

		this.transform.forward = current - transform.position;

		this.transform.Translate(Vector3.forward*patrolWalkSpeed*Time.deltaTime);

		if((current-transform.position).magnitude<0.5f)
		{
			patrolPointIndex++;

			// The last point ends the ride; GameUI_L3 then shows the level-clear panel.
			if(patrolPointIndex>=patrolPoints.GetLength(0))
			{
				patrolBehaviorState = PatrolBehaviorState33.WaitingForNextMove;
				GameUI_L3.missionComplete=true;
			}
		}
	}

	public virtual void Update()
	{
		if(patrolBehaviorState == PatrolBehaviorState33.MovingToNextPatrolPoint)
		{
			horse.animation.Play("horseRun",PlayMode.StopAll);
			player.animation.Play("runHorseSword",PlayMode.StopAll);
			UpdateMovingToNextPatrolPoint();
		}
	}

	public virtual void LateUpdate()
	{
		// Pins y to the height the other level-3 movers use.
		this.transform.position = new Vector3(this.transform.position.x,-68.35529f,this.transform.position.z);
	}

	public float patrolWalkSpeed = 2.0f;
	public Transform [] patrolPoints;
	public GameObject horse;
	public Transform player;

	private PatrolBehaviorState33 patrolBehaviorState;
	private int patrolPointIndex;
}
