/*
 * Moves the object along patrolPoints with a move-then-wait state machine and uses the current
 * point index to script a player sequence: walking, handing over to PlayerRelativeControl_L3, then
 * mounting the horse. Update runs the index actions before stepping the state machine, and
 * LateUpdate then pins the height. At index 3 the delayed calls playergetOn and then playerIdle
 * end this script and enable AutoPath2_L3.
 */
using UnityEngine;

[System.Serializable]
public class AutoPath1_L3 : MonoBehaviour
{
	public virtual void PlayRandomWalkAnimation()
	{
		player.gameObject.animation.Play("walk",PlayMode.StopAll);
	}
	
	
	public virtual void Start()
	{
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState32.MovingToNextPatrolPoint;
		timeToWaitBeforeNextMove = -1.0F;
		lastMove=false;
		OnFire=false;
		// Layer 67 is above the default layer 0, so swordStance is weighted ahead of lower-layer
		// clips when they are blended.
		GameObject.Find("ArcherPlayer").animation["swordStance"].layer=67;
		GameObject.Find("Player").transform.localRotation=Quaternion.identity;
		cameraPivot.localRotation=Quaternion.identity;
	}
	
	public virtual Vector3 GetCurrentDestination()
	{
		return patrolPoints[patrolPointIndex].position;
	}
	
	public virtual void ChooseNextDestination()
	{
		// Wraps to 0 after the last point, e.g. with four points index 3 becomes 0, so the path
		// loops.
		patrolPointIndex++;
		
		if(patrolPointIndex>=patrolPoints.GetLength(0))
			patrolPointIndex=0;
	}

	public virtual void UpdateMovingToNextPatrolPoint()
	{
		Vector3 current = GetCurrentDestination();

	// Facing the destination each frame makes the local-forward Translate below head straight at
	// it; at 2 units/s and 60 fps each step is about 0.033 units.
	this.transform.forward = current - transform.position;
			
		this.transform.Translate(Vector3.forward*patrolWalkSpeed*Time.deltaTime);
		
		// Arrival counts within 0.5 units; the wait is drawn from the inspector range, by default
		// 2 to 5 seconds.
		if((GetCurrentDestination()-transform.position).magnitude<0.5f)
		{
			timeToWaitBeforeNextMove = Random.Range(delayAtPatrolPointMin, delayAtPatrolPointMax);
			patrolBehaviorState = PatrolBehaviorState32.WaitingForNextMove;
		}
	}
	
	public virtual void UpdateWaitingForNextMove()
	{
		this.transform.rotation=Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(patrolPoints[(patrolPointIndex+1)%patrolPoints.Length].position - transform.position), Time.deltaTime*20);

		timeToWaitBeforeNextMove -= Time.deltaTime;
		
		// Moving on below 1 rather than 0 shortens each wait by a second: a drawn 3.5 s leads to
		// departure after about 2.5 s.
		if(timeToWaitBeforeNextMove<1.0f)
		{
			ChooseNextDestination();
			patrolBehaviorState = PatrolBehaviorState32.MovingToNextPatrolPoint;
		}
	}

	public virtual void Update()
	{
		if(patrolPointIndex == 0)
		{
			player.gameObject.animation.Play("walk",PlayMode.StopAll);
			player.gameObject.animation.CrossFade("swordStance",1.0f,PlayMode.StopAll);

		}

		else if(patrolPointIndex == 1)
		{
			// Hands movement to the player controller and turns this script off, so the path halts
			// at point 1 until EnemyActive_L3 re-enables it.
			GameObject.Find("Player").GetComponent<PlayerRelativeControl_L3>().enabled= true;
						FireButton_L3.enableHorse=false;
			OnFire=true;

			GetComponent<AutoPath1_L3>().enabled=false;	
			player.gameObject.animation.Play("walk",PlayMode.StopAll);
		}
		else if(patrolPointIndex == 2)
		{
			GameObject.Find("Player").GetComponent<PlayerRelativeControl_L3>().enabled= false;
			cameraPivot.localRotation=Quaternion.identity;
			GameObject.Find("Player").transform.Rotate(0,0,0);
			player.gameObject.animation.Play("walk",PlayMode.StopAll);
			player.gameObject.animation.CrossFade("idle",1.0f,PlayMode.StopAll);
 			newHorse.SetActive(true);

		}
		else if(patrolPointIndex == 3)
		{
			// Queued once, on the first frame at index 3; playerIdle then turns this script off.
			if(!isGettingOn) { isGettingOn = true; Invoke("playergetOn",0.8f); }

		}
		
		if(patrolBehaviorState == PatrolBehaviorState32.MovingToNextPatrolPoint)
			UpdateMovingToNextPatrolPoint();
		else if(patrolBehaviorState == PatrolBehaviorState32.WaitingForNextMove)
			UpdateWaitingForNextMove();
	}

	public virtual void playergetOn()
	{
		newHorse.SetActive(false);
		horse.SetActive(true);
		horse.renderer.enabled = true;
		player.animation["archerHorseGetOn"].wrapMode = WrapMode.Once;
		player.gameObject.animation.Play("archerHorseGetOn",PlayMode.StopAll);
		GameObject.Find("Enemies").SetActive(false);

	GameObject.Find("Player").GetComponent<PlayerRelativeControl_L3>().enabled= false;
		Invoke("playerIdle",0.5f);
	}

	public virtual void LateUpdate()
	{
		// Runs after Update's movement, so any vertical part of the path direction is discarded
		// and the object stays at a fixed height.
		this.transform.position = new Vector3(this.transform.position.x,-68.35529f,this.transform.position.z);
	}

	public virtual void playerIdle()
	{
		player.gameObject.animation.CrossFade("runHorseSword",2.0f,PlayMode.StopAll);
		GetComponent<AutoPath1_L3>().enabled=false;	
		GetComponent<AutoPath2_L3>().enabled=true;
	}
	
	

	public virtual void DisableScript()
	{
		GetComponent<AutoPath_L3>().enabled=false;
		GameObject.Find("Player").GetComponent<PlayerRelativeControl_L3>().enabled=false;
	}
	
	

	public float patrolWalkSpeed = 2.0f;
	public AnimationClip patrolRunAnimation;
	public float delayAtPatrolPointMin = 2.0f;
	public float delayAtPatrolPointMax = 5.0f;
 
	private PatrolBehaviorState32 patrolBehaviorState;
	public Transform [] patrolPoints;
	private int patrolPointIndex;
	private float timeToWaitBeforeNextMove;

		private Vector3 rotatePlane;
	private bool isGettingOn;
 public	GameObject	newHorse;
public GameObject horse;

public Transform player;
public Transform cameraPivotParent;
public Transform cameraPivot;

	[System.NonSerialized]
	public static bool lastMove;
	[System.NonSerialized]
	public static bool OnFire;

}
