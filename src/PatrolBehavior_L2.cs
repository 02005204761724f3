/*
 * Drives a horse along the patrolPoints array in order, with each frame either moving toward the
 * current point or waiting and turning before the next move. Update picks the speed, the horse and
 * rider animations and the active camera from the current point index. Start resets the index and
 * state, hides the fire button, turns off player-relative control, and starts a timed chain of
 * horse sounds. When the index reaches 2, DisableScript is scheduled: it brings back the fire
 * button and the game and player controls, then switches this component off.
 */
using UnityEngine;

[System.Serializable]
public class PatrolBehavior_L2 : MonoBehaviour {
    public Transform[] patrolPoints;
    public float patrolWalkSpeed = 2.0f;
    public AnimationClip patrolRunAnimation;
    public float delayAtPatrolPointMin = 2.0f;
    public float delayAtPatrolPointMax = 5.0f;
    PatrolBehaviorState12 patrolBehaviorState;
    int patrolPointIndex;
    /// <summary>
    /// Seconds left at the current point. Start sets it to -1, and each arrival sets a new value.
    /// </summary>
    float timeToWaitBeforeNextMove;
    Vector3 rotatePlane;
    public GameObject horse;
    public GameObject player;
    public GameObject playerCamera;
    public GameObject horseCamera;
    public GameController_L2 GameControllerScript;
    public GameObject FireButton;
    public PlayerRelativeControl_L2 PlayerRelativeCont;
    /*
    for random walk        
     */
    public void PlayRandomWalkAnimation() {
        horse.animation.Play("horseRun", PlayMode.StopAll);
    }
    public AudioClip horseWalkSound;
    public AudioClip horseRunSound;

    public void Start () {
        // Resets the time scale to normal so the scene runs at normal speed.
        Time.timeScale = 1;
        playerCamera.SetActive(true);
        horseCamera.SetActive(false);
        Invoke("PlayAudio1", 0.1f);
        // Invoke is used instead of a direct call, so the button and control are turned off only
        // after Start returns.
        Invoke("Disabling", 0.00000001f);
        patrolPointIndex = 0;
        patrolBehaviorState = PatrolBehaviorState12.MovingToNextPatrolPoint;
        timeToWaitBeforeNextMove = -1;
    }

    public void Disabling() {
        FireButton.SetActive(false);
        PlayerRelativeCont.enabled = false;
    }

    public void PlayAudio1() {
        // Sound plays only when PlayerPrefs holds "SoundOn" as "True". The chain of delays keeps
        // running either way: walk at about 0.1 s, run at 3.1 s, walk at 7.1 s, then silence at
        // 9.1 s.
        if(PlayerPrefs.GetString("SoundOn") == "True") {
            audio.PlayOneShot(horseWalkSound, 1.0f);
        }
        Invoke("PlayAudio2", 3);
    }

    public void PlayAudio2() {
        audio.Stop();
        if(PlayerPrefs.GetString("SoundOn") == "True") {
            audio.PlayOneShot(horseRunSound, 2.0f);
        }
        Invoke("PlayAudio3", 4);
    }

    public void PlayAudio3() {
        audio.Stop();
        if (PlayerPrefs.GetString("SoundOn") == "True") {
            audio.PlayOneShot(horseWalkSound, 2.0f);
        }
        Invoke("StopAudios", 2);
    }
    public void StopAudios() {
        audio.Stop();
    }
        
    public Vector3 GetCurrentDestination () {
        return patrolPoints[patrolPointIndex].position;
    }
    public void ChooseNextDestination() {
        patrolPointIndex++;
        // With three points, the index goes 2 to 3, which is out of range, so it wraps to 0.
        if(patrolPointIndex >= patrolPoints.GetLength(0)) {
            patrolPointIndex = 0;
        }
    }

    public void UpdateMovingToNextPatrolPoint() {
        Vector3 destination = GetCurrentDestination();
        // Pointing forward at the destination makes the local-forward Translate below move
        // straight toward it. Multiplying by deltaTime keeps the speed the same at any frame rate.
        transform.forward = destination - transform.position;
        transform.Translate(Vector3.forward * patrolWalkSpeed * Time.deltaTime);

        float distance = (GetCurrentDestination() - transform.position).magnitude;
        // Counts as arrived within 0.5 units, since per-frame steps may never land exactly on the
        // point.
        if (distance < 0.5f) {
            timeToWaitBeforeNextMove = Random.Range(delayAtPatrolPointMin, delayAtPatrolPointMax);
            patrolBehaviorState = PatrolBehaviorState12.WaitingForNextMove;
        }
    }
    
    public void UpdateWaitingForNextMove() {
        // At index 2 the horse turns slowly back toward point 0. At other indices it turns quickly
        // toward the next point.
        if (patrolPointIndex == 2) {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(patrolPoints[0].position - transform.position), Time.deltaTime * 0.5f);     
        }
        else {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(patrolPoints[patrolPointIndex+1].position - transform.position), Time.deltaTime * 20f);
            rotatePlane = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
            transform.eulerAngles = rotatePlane;
        }

        timeToWaitBeforeNextMove -= Time.deltaTime;
        // The move resumes below 1 rather than 0. For example, a random wait of 3.0 gives about 2
        // seconds of turning.
        if (timeToWaitBeforeNextMove < 1) {
            ChooseNextDestination();
            patrolBehaviorState = PatrolBehaviorState12.MovingToNextPatrolPoint;
        }       
    }

    public void Update () {
        // Index 0 walks at speed 3, index 1 runs at 7 with the horse camera, and index 2 walks at
        // 3 with the rider idle.
        if(patrolPointIndex == 0) 
        {
            patrolWalkSpeed = 3;
            horse.animation.Play("horseWalk", PlayMode.StopAll);
            player.animation.Play("walkHorseBow", PlayMode.StopAll);
        } else if (patrolPointIndex == 1) {
            playerCamera.SetActive(false);
            horseCamera.SetActive(true);
            patrolWalkSpeed = 7;
            horse.animation.Play("horseRun", PlayMode.StopAll);
            player.animation.Play("runHorseBow", PlayMode.StopAll);
        } else if (patrolPointIndex == 2) {
            playerCamera.SetActive(true);
            horseCamera.SetActive(false);
            patrolWalkSpeed = 3;
            horse.animation.Play("horseWalk", PlayMode.StopAll);
            player.animation.Play("idleHorse", PlayMode.StopAll);
            Invoke("DisableScript", 2);
        }
        if (patrolBehaviorState == PatrolBehaviorState12.MovingToNextPatrolPoint) {
            UpdateMovingToNextPatrolPoint();
        }
        else if (patrolBehaviorState == PatrolBehaviorState12.WaitingForNextMove) {
            UpdateWaitingForNextMove();
        }
    }

    public void LateUpdate () {
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }

    public void DisableScript() {
        FireButton.SetActive(true);
        GameControllerScript.enabled = true;
        FireButton.SetActive(true);
        PlayerRelativeCont.enabled = true;
        // Disabling this component stops Update, which ends both the patrol and the rescheduling
        // from index 2.
        transform.GetComponent<PatrolBehavior_L2>().enabled = false;
    }
}
