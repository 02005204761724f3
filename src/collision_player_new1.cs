/*
 * On each contact with "ArcherPlayer", subtracts 10 from GameController1.MAX_HEALTH and crossfades
 * a hit animation unless "die1" is already playing. When contact arrives with health exactly 0,
 * isDeath is set, and Update then replays "die1" every frame, held on its last frame by
 * ClampForever.
 */
using UnityEngine;
[System.Serializable]
public class collision_player_new1 : MonoBehaviour {
public AnimationClip wolfhits;
public AnimationClip getHit;
public AnimationClip deathAnimation;
public GameObject player;

[HideInInspector]

public static bool isDeath;
// Use this for initialization
void Start () {
isDeath = false;
// Layer 70 puts die1 above lower-layer clips, so it wins blending.
GameObject.Find("ArcherPlayer").animation["die1"].layer = 70;
GameObject.Find("ArcherPlayer").animation["die1"].speed = 1;
GameObject.Find("ArcherPlayer").animation["die1"].wrapMode = WrapMode.ClampForever;
}

// Update is called once per frame
void Update () {
if(isDeath){
  print(isDeath);
player.animation.Stop("getHit");
player.animation.Play("die1",PlayMode.StopAll);
}


}

public void gameOver() {
Time.timeScale = 0;
}

public void OnCollisionEnter(Collision other) {
if(other.gameObject.name == "ArcherPlayer"){
 print ("here");
 if(GameController1.MAX_HEALTH > 0) {
 if(!player.animation.IsPlaying("die1")) {
GameController1.MAX_HEALTH -= 10;
player.animation["getHit"].speed = 0.7f;
if(!player.animation.IsPlaying("die1")) 
player.animation.CrossFade("getHit",0.1f,PlayMode.StopAll);
                     }
}

else if(GameController1.MAX_HEALTH == 0) {
    print("IncollisionPlayerNEW");
    isDeath = true;
}
}
}
}
