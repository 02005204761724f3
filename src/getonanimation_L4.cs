/*
 * Plays a mount-up sequence: Start puts the "Third Person Control" object at a fixed pose,
 * cross-fades the player into the get-on clip and starts a shared countdown that moves the view
 * from camera2 to camera3 to camera1. One second later up() switches to the horse idle clip, and
 * four seconds after that disablescript() turns this component off and enables playerauto_L4.
 */
using System;
using UnityEngine;

[Serializable]
public class getonanimation_L4 : MonoBehaviour
{
	public AnimationClip GetOn;

	public GameObject player;

	public GameObject camera1;

	public GameObject camera2;

	public GameObject camera3;

	public bool isQuit;

	public Texture texQuit;

	public GUISkin skin;

	public GameObject horse;

	[NonSerialized]
	public static float myTimer;

	private string textTime;

	private int minutes;

	private int seconds;

	private int fraction;

	public virtual void Start()
	{
		this.minutes = 0;
		this.seconds = 0;
		this.fraction = 0;
		myTimer = 4f;
		GameObject.Find("Third Person Control").transform.position = new Vector3(581.7606f, 4.475133f, 275.9387f);
		GameObject.Find("Third Person Control").transform.eulerAngles = new Vector3(2.455856e-08f, -2.084408e-10f, -6.031756e-09f);
		// Layer 89 gives this clip a higher layer than clips left on the default layer of the same
		// Animation component.
		this.player.animation[this.GetOn.name].layer = 89;
		this.player.animation.CrossFade("archerHorseGetOn", 0.5f, PlayMode.StopAll);
		this.camera1.SetActive(false);
		this.camera2.SetActive(true);
		this.Invoke("up", 1f);
	}

	public virtual void Update()
	{
		if (this.camera2.activeSelf)
		{
			myTimer -= Time.deltaTime;
			if (myTimer <= 2f)
			{
				this.camera2.SetActive(false);
				this.camera3.SetActive(true);
			}
		}
		else if (!this.camera2.activeSelf)
		{
			myTimer -= Time.deltaTime;
			if (myTimer < 2f && myTimer > 0f)
			{
				this.camera3.SetActive(true);
			}
			else if (this.camera3.activeSelf)
			{
				// This branch runs only once the timer is at or below zero. The extra decrement
				// makes sure the < 0 test passes and camera1 takes over.
				myTimer -= Time.deltaTime;
				if (myTimer < 0f)
				{
					this.camera3.SetActive(false);
					this.camera1.SetActive(true);
				}
			}
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.isQuit = !this.isQuit;
		}
		else
		{
			Time.timeScale = 1f;
		}
	}

	public virtual void up()
	{
		this.player.animation.CrossFade("idleHorse", 0.5f, PlayMode.StopAll);
		this.Invoke("disablescript", 4f);
	}

	public virtual void disablescript()
	{
		((getonanimation_L4)this.transform.GetComponent(typeof(getonanimation_L4))).enabled = false;
		((playerauto_L4)GameObject.Find("Third Person Control").GetComponent(typeof(playerauto_L4))).enabled = true;
	}

	public virtual void OnGUI()
	{
		if (myTimer > 0f)
		{
			this.minutes = (int)(myTimer / 60f);
			this.seconds = (int)(myTimer % 60f);
			// Example: a myTimer of 3.27 gives 0 minutes, 3 seconds and 27 hundredths, which is
			// formatted as 00:03:27.
			this.fraction = (int)(myTimer * 100f % 100f);
		}
		this.textTime = string.Format("{0:00}:{1:00}:{2:00}", this.minutes, this.seconds, this.fraction);
	}

}
