/*
 * Fades its renderer's material alpha by 0.01 per frame, so the fade speed follows frame rate, and
 * destroys its object four seconds after Start.
 */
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
var newAlpha = renderer.material.color.a - .01f;
var tempColor = renderer.material.color;
tempColor.a = newAlpha;
renderer.material.color = tempColor;
}
}
