using UnityEngine;


public class PlayAnimations : MonoBehaviour {
	public AnimationClip[] animList;
	public int randomAnim;
	// Use this for initialization
	void Start () {
		Invoke("playAnimation",0.3f);
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Plays a random clip at 0.65 speed, then reschedules itself. The integer Range gives 3 or 4
	/// s. An empty animList throws.
	/// </summary>
	public void playAnimation(){
		randomAnim = Random.Range(0,animList.Length);
		gameObject.animation[animList[randomAnim].name].speed = 0.65f;
		gameObject.animation.CrossFade(animList[randomAnim].name,0.2f,PlayMode.StopAll);
		Invoke("playAnimation",Random.Range(3,5));
	}

}
