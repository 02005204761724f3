using UnityEngine;
[System.Serializable]
public class Popup_Text : MonoBehaviour {
private float life;
private float BirthTime;
public Popup_Text() {
life = 4;
}
public void Start() {
BirthTime = Time.time;
}
public void Update() {
if(Time.time - BirthTime > life){
Destroy(gameObject);
}
// Alpha drops 0.01 per frame, so at 60 fps it reaches 0 after about 1.7 s, before the 4 s destroy.
var newColor = renderer.material.color.a - .01f;
var newColorW = newColor;
var tempColor = renderer.material.color;
tempColor.a = newColorW;
renderer.material.color = tempColor;
}
}
