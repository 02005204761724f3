/*
 * Moves the character through an array of patrol points with a two-state machine: it walks toward
 * the current point, then waits a random time before moving on to the next. Start schedules the
 * walk sounds, resets the rotation child, sets the animation layers and, a moment later, turns off
 * the fire button, PlayerRelativeControl_L2 and GameController_L2. Update forces walking at point
 * 0 and an idle stop at point 1, after which the component disables itself.
 */
using System;
using UnityEngine;

[Serializable]
public class petrolbehaviornext3_L2 : MonoBehaviour
{
	public Transform[] patrolPoints;

	public float patrolWalkSpeed;

	public AnimationClip patrolRunAnimation;

	public float delayAtPatrolPointMin;

	public float delayAtPatrolPointMax;

	private PatrolBehaviorState111 patrolBehaviorState;

	/// <summary>
	/// ChooseNextDestination keeps this index in range. If patrolPoints is empty,
	/// GetCurrentDestination throws instead.
	/// </summary>
	private int patrolPointIndex;

	private float timeToWaitBeforeNextMove;

	private Vector3 rotatePlane;

	public GameObject horse;

	public AnimationClip playerwalk;

	public AnimationClip playeridle;

	public Transform archer;

	public GameObject player;

	public Transform cameraPivotParent;

	public bool isQuit;

	public Texture texQuit;

	public GameObject FireButton;

	public PlayerRelativeControl_L2 PlayerRelativeCont;

	public GameObject playerRotation;

	public GameController_L2 GameControllerScript;

	public AudioClip playerWalkSound;

	public AudioClip horseWalkSound;

	/// <summary>
	/// These defaults hold only until Unity writes the inspector's serialized values over them.
	/// </summary>
	public petrolbehaviornext3_L2()
	{
		this.patrolWalkSpeed = 2f;
		this.delayAtPatrolPointMin = 2f;
		this.delayAtPatrolPointMax = 5f;
	}

	public virtual void PlayRandomWalkAnimation()
	{
	}

	public virtual void Start()
	{
		this.Invoke("PlayWalkAudio1", 0.3f);
		this.Invoke("HorseWalkAudio1", 0.3f);
		this.playerRotation.transform.localPosition = new Vector3(0f, 0f, 0f);
		this.playerRotation.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		this.player.animation[this.playerwalk.name].layer = 21;
		this.player.animation[this.playeridle.name].layer = 23;
		this.Invoke("Disabling", 0.01f);
		this.patrolPointIndex = 0;
		this.patrolBehaviorState = PatrolBehaviorState111.MovingToNextPatrolPoint;
		this.timeToWaitBeforeNextMove = -1f;
	}

	public virtual void Disabling()
	{
		this.FireButton.SetActive(false);
		this.PlayerRelativeCont.enabled = false;
		this.GameControllerScript.enabled = false;
	}

	public virtual void PlayWalkAudio1()
	{
		MonoBehaviour.print("PlayWalkAudio1");
		// Sound plays only when the "SoundOn" preference is exactly "True"; any other stored value
		// keeps it silent.
		if (PlayerPrefs.GetString("SoundOn") == "True")
		{
			this.audio.PlayOneShot(this.playerWalkSound, 1f);
		}
	}

	public virtual void HorseWalkAudio1()
	{
		if (PlayerPrefs.GetString("SoundOn") == "True")
		{
			this.audio.PlayOneShot(this.horseWalkSound, 1f);
		}
	}

	public virtual Vector3 GetCurrentDestination()
	{
		return this.patrolPoints[this.patrolPointIndex].position;
	}

	public virtual void ChooseNextDestination()
	{
		this.patrolPointIndex++;
		// The index wraps back to the first point; with two points it goes 0, 1, 0.
		if (this.patrolPointIndex >= this.patrolPoints.GetLength(0))
		{
			this.patrolPointIndex = 0;
		}
	}

	public virtual void UpdateMovingToNextPatrolPoint()
	{
		// Turning to face the destination first lets Translate along local forward move straight
		// toward it.
		this.transform.forward = this.GetCurrentDestination() - this.transform.position;
		this.transform.Translate(Vector3.forward * this.patrolWalkSpeed * Time.deltaTime);
		if ((this.GetCurrentDestination() - this.transform.position).magnitude < 0.5f)
		{
			// The float overload of Random.Range includes both ends, so with the defaults the
			// drawn wait is between 2 and 5 seconds.
			this.timeToWaitBeforeNextMove = UnityEngine.Random.Range(this.delayAtPatrolPointMin, this.delayAtPatrolPointMax);
			this.patrolBehaviorState = PatrolBehaviorState111.WaitingForNextMove;
		}
	}

	public virtual void UpdateWaitingForNextMove()
	{
		this.timeToWaitBeforeNextMove -= Time.deltaTime;
		// The move starts when the timer drops below 1, not 0. A drawn wait of 3 seconds therefore
		// ends after about 2, so the default 2–5 range gives real waits of about 1–4 seconds.
		if (this.timeToWaitBeforeNextMove < 1f)
		{
			this.ChooseNextDestination();
			this.patrolBehaviorState = PatrolBehaviorState111.MovingToNextPatrolPoint;
		}
	}

	public virtual void Update()
	{
		// These branches run every frame and override the inspector speed: the character walks at
		// 2 on the way to point 0 and stops at point 1.
		if (this.patrolPointIndex == 0)
		{
			MonoBehaviour.print("inside index 0");
			this.patrolWalkSpeed = 2f;
			this.player.animation.Play(this.playerwalk.name, PlayMode.StopAll);
		}
		else if (this.patrolPointIndex == 1)
		{
			this.patrolWalkSpeed = 0f;
			this.player.animation.CrossFade("idle", 1f, PlayMode.StopAll);
			// A new call is scheduled on every frame spent at index 1. The earliest one disables
			// this component about 2 seconds after the index first reaches 1.
			this.Invoke("DisableScript", 2f);
		}
		MonoBehaviour.print("patrolPointIndex :   " + this.patrolPointIndex);
		this.gameObject.rigidbody.useGravity = true;
		if (this.patrolBehaviorState == PatrolBehaviorState111.MovingToNextPatrolPoint)
		{
			this.UpdateMovingToNextPatrolPoint();
		}
		else if (this.patrolBehaviorState == PatrolBehaviorState111.WaitingForNextMove)
		{
			this.UpdateWaitingForNextMove();
		}
	}

	public virtual void LateUpdate()
	{
		this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
	}

	public virtual void DisableScript()
	{
		((petrolbehaviornext3_L2)this.transform.GetComponent(typeof(petrolbehaviornext3_L2))).enabled = false;
	}

	public virtual void scndscript()
	{
		MonoBehaviour.print("on");
	}

}
