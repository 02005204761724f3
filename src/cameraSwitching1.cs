/*
 * Counts a shared five-second timer down each frame; once it reaches 2 seconds, Cam2's Camera is
 * disabled and Cam1 is activated, and this repeats every frame after. OnGUI formats the remaining
 * time as minutes:seconds:hundredths.
 */
using UnityEngine;
[System.Serializable]
public class cameraSwitching1 : MonoBehaviour {
public GameObject Cam1;
public GameObject Cam2;
[HideInInspector]
public static float TimerC1 = 5;
private string textTime2 = null;
private int minutes2;
private int seconds2;
private int fraction2;
// Use this for initialization
void Start () {
Time.timeScale = 1;
TimerC1 = 5;
}

// Update is called once per frame
void Update () {
TimerC1 -= Time.deltaTime;
if(TimerC1 <= 2){
if(Cam2 != null)
((Camera) Cam2.GetComponent(typeof(Camera))).enabled = false;
Cam1.SetActive(true);
}
}

void OnGUI () {
if(TimerC1 > 0){
minutes2 = (int) (TimerC1 / 60);
seconds2 = (int) (TimerC1 % 60);
fraction2 = (int) ((TimerC1 * 100) % 100);
}
textTime2 = string.Format("{0:00}:{1:00}:{2:00}", minutes2, seconds2, fraction2);
}
}
