/*
 * Idles a sword-wielding character by rolling 0 to 39 each frame. A roll of 10 cross-fades back to
 * the stance, and 20 or 30 cross-fades to one of the two strikes, with a sword sound when SoundOn
 * is "True".
 */
using UnityEngine;


public class PlayerAnim_L3 : MonoBehaviour {
	public int forRandomAttack = 1;
	public AudioClip swordSound;


	// Use this for initialization
	void Start () {
		animation["swordStance"].layer = 0;
		animation["swordStrike1"].layer =1;
		animation["swordStrike2"].layer = 2;
		
		animation.Play("swordStance",PlayMode.StopAll);
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		// Each value comes up about once in 40 frames, roughly 1.5 times a second at 60 fps.
		forRandomAttack = Random.Range (0, 40);
		if (forRandomAttack == 10){
			animation.CrossFade("swordStance",0.5f, PlayMode.StopAll);
		}
		if (forRandomAttack == 30){
			animation.CrossFade("swordStrike2",0.5f, PlayMode.StopAll);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(swordSound);
		}
		if (forRandomAttack == 20){
			animation.CrossFade("swordStrike1",0.5f, PlayMode.StopAll);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(swordSound);
		}
	}



}
