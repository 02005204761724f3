/*
 * Runs the mounting sequence once, from Start: it locks player control and plays the get-on clip.
 * At 1.1 s it switches to horse idle, swaps the fake horse for the real one and sets
 * FireButton1.enableHorse. Control comes back on only until 1.2 s, then goes off again. At 3.1 s
 * this component enables FakeHorseFinalRun_L1 and disables itself.
 */
using UnityEngine;
[System.Serializable]
public class getonFakeHorse_L1 : MonoBehaviour {
public AnimationClip GetOn;
public GameObject player;
public GameObject camera1,camera2,camera3;
public GameObject horse;
public GameObject fakeHorse;
public GameController1 GameControllerScript;
public PlayerRelativeControl1 PlayerRelativeCont;
public GameObject OriginalTPCHorse;
public GameObject childArcher;
// Use this for initialization
void Start () {
PlayerRelativeCont.enabled = false;
player.animation.Stop("idle");
player.animation.Play("archerHorseGetOn", PlayMode.StopAll);
Invoke("up", 1.1f);
}

// Update is called once per frame
void Update () {
}

public void up() {
player.animation.CrossFade("idleHorse",0.5f, PlayMode.StopAll);
FireButton1.enableHorse = true;
PlayerRelativeCont.enabled = true;
Invoke("ControlOff", 0.1f);
fakeHorse.SetActive(false);
OriginalTPCHorse.SetActive(true);
Invoke("disablescript", 2);
}

public void ControlOff() {
PlayerRelativeCont.enabled = false;
}

public void disablescript() {
((FakeHorseFinalRun_L1) transform.GetComponent(typeof(FakeHorseFinalRun_L1))).enabled = true;
((getonFakeHorse_L1) transform.GetComponent(typeof(getonFakeHorse_L1))).enabled = false;
}
}
