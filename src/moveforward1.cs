/*
 * Each frame plays "walk" and moves toward target by speed times deltaTime, 1.5 units per second
 * by default. Each frame also schedules Disablescript three seconds later, which turns this
 * component off.
 */
using UnityEngine;
[System.Serializable]
public class moveforward1 : MonoBehaviour {
public Transform target;
public float speed = 1.5f;
// Use this for initialization
void Start () {
}

// Update is called once per frame
void Update () {
animation.Play("walk",PlayMode.StopAll);
float step = speed * Time.deltaTime;
transform.position = Vector3.MoveTowards(transform.position, target.position, step);
Invoke("Disablescript", 3);
}

public void Disablescript() {
((moveforward1) transform.GetComponent(typeof(moveforward1))).enabled = false;
}

public void StopWalking() {
animation.CrossFade("idle",0.2f,PlayMode.StopAll);
}
void Main () {
animation["walk"].layer = 71;
animation["idle"].layer = 71;
}
}
