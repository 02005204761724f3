/*
 * Resets a static health of 100 and sets getHit to layer 45 at speed 0.01, so it nearly freezes. A
 * collision only prints when something named "Player" touches this object.
 */
using UnityEngine;
[System.Serializable]
public class head_collision1 : MonoBehaviour {
public AnimationClip getHit;
[HideInInspector]
public static int PlayerHealth;
public GameObject player;
// Use this for initialization
void Start () {
PlayerHealth = 100;
GameObject.Find("ArcherPlayer").animation["getHit"].layer = 45;
GameObject.Find("ArcherPlayer").animation["getHit"].speed = 0.01f;
}

// Update is called once per frame
void Update () {
}

public void OnCollisionEnter(Collision other) {
if(other.gameObject.name == "Player"){
print("##########################################");
}
}
}
