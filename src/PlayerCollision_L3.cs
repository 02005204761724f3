/*
 * Tracks the level-3 archer's health against enemy strikes and drives its hit and death
 * animations, with public helpers for the horse escape and the ragdoll. Start resets the static
 * flags and health because statics outlive scene reloads. OnCollisionEnter takes 10 health per
 * "archer"-tagged contact while the enemy plays "Strike6". Once isDeath is set, Update replays the
 * death clip every frame.
 */
using UnityEngine;
[System.Serializable]
public class PlayerCollision_L3 : MonoBehaviour {
public Transform cameraPivotParent;
public GameObject player;
public Transform player1;
public GameObject enemy;
public GameObject playerRagdoll;
public GameObject blood;
public Vector3 bloodPosition;
//for horse
public GameObject horseGameObject;
public HorsePath_L3 HorseScript;
public AnimationClip HorseRunAnim;
public AnimationClip getHit;
public AnimationClip deathAnimation;
public AnimationClip deathAnimation1;
public AudioClip deathSound;
public AudioClip getHitSound;
public AudioClip dieSound;

[HideInInspector]
public static bool HorseEscape = false;

[HideInInspector]
public static bool isDeath;
public GameObject control;

public GameObject control1;
public GameObject enemyCamera,playerCamera;
public GameObject audioObj;
public Vector3 controlPosition;
private int forRandomDeath = 1;

public PlayerRelativeControl_L3 controlScript;

[HideInInspector]
public static bool isGameOver;

[HideInInspector]
public static int playerHealth=60;
// Use this for initialization
void Start () {
HorseEscape = false;
isDeath = false;
isGameOver = false;
playerHealth = 60;
// Higher layers win blending, so getHit (45) overrides idle (44) and death (47) overrides both.
GameObject.Find("ArcherPlayer").animation[getHit.name].layer = 45;
GameObject.Find("ArcherPlayer").animation[deathAnimation.name].layer = 47;
GameObject.Find("ArcherPlayer").animation["idle"].layer = 44;
player.animation[getHit.name].speed = 0.5f;
player.animation.Play("idle");
}

// Update is called once per frame
void Update () {

    player = GameObject.Find("ArcherPlayer");
    
 
 bloodPosition = GameObject.Find("ArcherPlayer/Bip01").transform.position;

if(isDeath){
// ClampForever holds the last frame, so replaying with StopAll each frame keeps the final pose.
player.animation[deathAnimation.name].wrapMode = WrapMode.ClampForever;
player.animation.Play(deathAnimation.name,PlayMode.StopAll);
}
}

public void OnCollisionEnter(Collision other) {
if(other.gameObject.tag == "archer"){
if(enemy.animation.IsPlaying("Strike6")){ 
if(playerHealth > 0){
// While the death clip plays, no health is lost, yet blood still spawns.
if(player.animation.IsPlaying(deathAnimation.name)){
    
}
else{
playerHealth -= 10;
player.animation.Play("getHit",PlayMode.StopAll);
    if( PlayerPrefs.GetString("SoundOn")=="True"){
    audio.PlayOneShot(getHitSound);}  
}

Instantiate(blood,bloodPosition,Quaternion.identity);
}

else if(playerHealth == 0){
isDeath = true;
isGameOver = true;
}
}

}
}

public void DisableScript() {
controlScript.enabled = false;
}


public void Ragdoll() {
if(playerRagdoll != null)
playerRagdoll.SetActive(true);
// The ragdoll goes after 3 s and control after 6 s; PlayerStandUp runs just after, at 6.01 s.
Destroy(playerRagdoll, 3.0f);
Destroy(control, 6.0f);
Invoke("PlayerStandUp", 6.01f);
}

public void HorseRun() {
FireButton_L3.jump = false;
HorseEscape = true;
horseGameObject.animation.Play(HorseRunAnim.name,PlayMode.StopAll);
HorseScript.enabled = true;
}

public void playIdle() {
GameObject.Find("ArcherPlayer").animation.CrossFade("archerHorseGetOn",0.5f, PlayMode.StopAll);
}

public void getOffFalse() {
GameObject.Find("ArcherPlayer").animation.CrossFade("idle", 0.5f, PlayMode.StopAll); 

}

public void PlayerStandUp() {

}
}
