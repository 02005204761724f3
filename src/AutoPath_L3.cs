/*
 * Carries the horse and rider along patrolPoints with the same move-then-wait state machine as
 * AutoPath1_L3, while the current point index drives animations, the camera switch and audio.
 * Update syncs the AudioSource to the SoundOn preference, steps movement, then applies the index
 * actions. At index 4 the rider returns to cameraPivotParent and DisableScript, a second later,
 * resets the player and passes control to AutoPath1_L3.
 */
using UnityEngine;

[System.Serializable]
public class AutoPath_L3 : MonoBehaviour
{
	public virtual void PlayRandomWalkAnimation()
	{
		horse.animation.Play("horseRun",PlayMode.StopAll);
	}
	
	
	public virtual void Start()
	{
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState.MovingToNextPatrolPoint;
		timeToWaitBeforeNextMove = -1.0F;
		AutoPath1_L3.OnFire=false;
		// Queues the running sound twice, at 5 and 7 seconds; each call stops whatever is playing
		// first.
		Invoke("runHorseSound1",5);
		Invoke("runHorseSound1",7);
		isAudio = false;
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
		Vector3 current = GetCurrentDestination();
		
		this.transform.forward = current - transform.position;
			
		this.transform.Translate(Vector3.forward*patrolWalkSpeed*Time.deltaTime);
		
		// Arrival counts within 0.5 units; the wait drawn from the 2 to 5 second default range is
		// cut by a second because UpdateWaitingForNextMove moves on once it falls below 1.
		if((GetCurrentDestination()-transform.position).magnitude<0.5f)
		{
			timeToWaitBeforeNextMove = Random.Range(delayAtPatrolPointMin, delayAtPatrolPointMax);
			patrolBehaviorState = PatrolBehaviorState.WaitingForNextMove;
		}
	}
	
	public virtual void UpdateWaitingForNextMove()
	{
		this.transform.rotation=Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(patrolPoints[(patrolPointIndex+1)%patrolPoints.Length].position - transform.position), Time.deltaTime*20);
		
		this.transform.Rotate(0,0,0);

		timeToWaitBeforeNextMove -= Time.deltaTime;
		
		if(timeToWaitBeforeNextMove<1.0f)
		{
			ChooseNextDestination();
			patrolBehaviorState = PatrolBehaviorState.MovingToNextPatrolPoint;
		}
	}

	public virtual void Update()
	{
		// Any other SoundOn value, including an unset key, leaves the AudioSource as it was.
		if(PlayerPrefs.GetString("SoundOn")== "True")
			{
			GetComponent<AudioSource>().enabled = true;
		}
		if(PlayerPrefs.GetString("SoundOn")== "False")
		{
			
			GetComponent<AudioSource>().enabled = false;
			
		}
		
		if(patrolBehaviorState == PatrolBehaviorState.MovingToNextPatrolPoint)
			UpdateMovingToNextPatrolPoint();
		else if(patrolBehaviorState == PatrolBehaviorState.WaitingForNextMove)
			UpdateWaitingForNextMove();

		// Runs after the movement step, so a point reached this frame already shows its index's
		// animation.
		if(patrolPointIndex == 0)
		{
			horse.animation.Play("horseRun",PlayMode.StopAll);
			player.animation.Play ("runHorse",PlayMode.StopAll);
		}

		else if(patrolPointIndex == 1)
		{
			horse.animation.CrossFade("horseWalk",1.0f,PlayMode.StopAll);

		}
		else if(patrolPointIndex == 2)
		{
			horseCamera.SetActive(false);
		playerCamera.SetActive(true);
			horse.animation.CrossFade("horseWalk",1.0f,PlayMode.StopAll);
			
		}
		else if(patrolPointIndex == 3)
				{
					// The rearing sound plays once, on the first frame at index 3.
					if(PlayerPrefs.GetString("SoundOn")== "True" && !isAudio)
					{
						audio.PlayOneShot(twoLegHorseSound,0.5f);
						isAudio = true;
					}
			// Parenting to the spine bone makes the rider follow the horse's rearing motion.
			player.parent = horse.transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1");
			horse.animation.Play("horseTwoLegs",PlayMode.StopAll);
			player.animation.CrossFade("archerHorseTwoLegs",0.8f,PlayMode.StopAll);
		}
		else if(patrolPointIndex == 4)
		{
			
			player.animation["archerHorseGetOff"].wrapMode = WrapMode.Once;
			player.animation.CrossFade("archerHorseGetOff",0.1f,PlayMode.StopAll);
			// Returns the rider to cameraPivotParent; DisableScript later zeroes its local
			// position and rotation so it sits at that parent's origin.
			player.parent = cameraPivotParent;
			// Queued once, on the first frame at index 4; DisableScript then turns this script off.
			if(!isDisabling) { isDisabling = true; Invoke("DisableScript",1.0f); }
		}

	}

public virtual void runHorseSound1(){
		audio.Stop();
		// loop applies to the source's own clip; PlayOneShot plays runHorseSound separately at
		// volume scale 5, only when SoundOn is True.
		audio.loop = true;
		if(PlayerPrefs.GetString("SoundOn")== "True")
		{
		audio.PlayOneShot(runHorseSound,5.0f);
		}
	
}


	public virtual void LateUpdate()
	{
		// Pins the height after Update's movement, as AutoPath1_L3 does.
		this.transform.position = new Vector3(this.transform.position.x,-68.35529f,this.transform.position.z);
	}
	
	public virtual void GetOff()
	{

	}

	
	public virtual void DisableScript()
	{
		
		player.localRotation = Quaternion.identity;
		player.localPosition=new Vector3(0,0,0);
		player.animation.CrossFade("idle",0.5f,PlayMode.StopAll);
		
		
		horse.animation.CrossFade("horseWalk",0.5f,PlayMode.StopAll);
		// Hides the saddle child, then enables AutoPath1_L3 and turns this script off, handing the
		// sequence to the walking path.
		GameObject.Find("horseSaddle/horseSaddle").SetActive(false);
		GetComponent<AutoPath1_L3>().enabled= true;
		GameObject.Find("Player").GetComponent<PlayerRelativeControl_L3>().enabled=false;
		GetComponent<AutoPath_L3>().enabled=false;
		
	}
	
	
	
	public float patrolWalkSpeed = 2.0f;
	public AnimationClip patrolRunAnimation;
	public float delayAtPatrolPointMin = 2.0f;
	public float delayAtPatrolPointMax = 5.0f;
	
	private PatrolBehaviorState patrolBehaviorState;
	public Transform [] patrolPoints;
	private int patrolPointIndex;
	private float timeToWaitBeforeNextMove;
	
	private Vector3 rotatePlane;
	public GameObject horse;
	public GameObject playerCamera;
	public GameObject horseCamera;
	
	public Transform player;
	public Transform cameraPivotParent;
	
	public HorsePath_L3 HorseScript;
	public AudioClip runHorseSound;
	public AudioClip twoLegHorseSound;
	private bool isAudio;
	private bool isDisabling;
}
