/*
 * Pauses a projectile script on touching a "cube"-tagged trigger, and re-enables it two seconds
 * after any trigger contact.
 */
using System;

using UnityEngine;

[System.Serializable]
public class ProjectileEnable_L2 : MonoBehaviour {
 public projectile_L2 projectileScript;

 public void Start () {
  }
 
 public void Update () {
  }

 public void OnTriggerEnter (Collider other) {
 Invoke("EnableProjectile", 2.0f);
 
  if (other.gameObject.tag == "cube")
  projectileScript.enabled = false;
  }

 public void EnableProjectile () {
  projectileScript.enabled = true;
  }

}
