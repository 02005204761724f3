using UnityEngine;
[System.Serializable]
public class collision_player1 : MonoBehaviour {

public AnimationClip wolfhits;
public AnimationClip getHit;
public AnimationClip deathAnimation;
[HideInInspector]
public static int PlayerHealth;
public GameObject player;
// Use this for initialization
void Start () {
// Static, so it is reset at scene start; each delayed hit takes 50, so two of them reach 0.
PlayerHealth = 100;
GameObject.Find("ArcherPlayer").animation["die1"].layer = 70;
GameObject.Find("ArcherPlayer").animation["die1"].speed = 1;
}

// Update is called once per frame
void Update () {
}

public void OnCollisionEnter(Collision other) {
if(other.gameObject.name == "ArcherPlayer"){
print("##########################################");
// Damage is applied 4 s after contact, not at once.
Invoke("PlayGethit", 4);

if(PlayerHealth > 0) {

GameObject.Find("ArcherPlayer").animation.Play("getHit",PlayMode.StopAll);
}

else if(PlayerHealth <= 0 && (PlayerHealth > -50)){
 print ("Destroy Player now*******");
        Invoke("PlayerDeath", 0.02f);}
}

}

public void PlayGethit() {
if(!GameObject.Find("ArcherPlayer").animation.IsPlaying(deathAnimation.name))
PlayerHealth -= 50;
print("PlayerHealth = " + PlayerHealth);
// The hit that empties the health plays the death, with no later contact needed.
if(PlayerHealth <= 0) PlayerDeath();
}

public void PlayerDeath() {
GameObject.Find("ArcherPlayer").animation.Play(deathAnimation.name,PlayMode.StopAll);
}
}
