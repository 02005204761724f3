/*
 * Releases enemies one after another. An enemy counts as dead once no active BoxCollider is left
 * among its children, and each next slot is activated when all earlier ones are dead. The first
 * death, guarded by isFirstEnemy, enables AutoPathL1_2 on "Third Person Control new" once and
 * activates the second enemy. Once all five are dead, each frame turns on the last camera and
 * FakeHorseRun_L1 and turns the auto path off.
 */
using System;
using UnityEngine;

[Serializable]
public class setEnemyActive1 : MonoBehaviour {
	
	
	// _________________ Class Level Members Defined _________________
	public GameObject[] animalCollection;
	public GameObject fakeHorse;
	bool isFirstEnemy;
	public GameObject lastCamera;
	
	
	// _________________ User Defined Methods _________________
	
	
	
	// For Initialization
	public setEnemyActive1() {
		this.isFirstEnemy = true;
	}
	
	
	// _________________ Implemented Implicitly _________________
	public virtual void Start() {
	}
	
	public virtual void Update() {
		// The array needs at least five entries. GetComponentsInChildren without includeInactive
		// skips inactive objects, so an enemy that is not yet active also counts as dead here.
		if (this.animalCollection[0].GetComponentsInChildren(typeof(BoxCollider)).Length == 0 && this.isFirstEnemy) {
			MonoBehaviour.print("set autopath on");
			this.isFirstEnemy = false;
			((AutoPathL1_2)UnityEngine.GameObject.Find("Third Person Control new").GetComponent(typeof(AutoPathL1_2))).enabled = true;
			this.animalCollection[1].SetActive(true);
		}
		// Releasing the third enemy also needs the first enemy's own object to still be active.
		if (this.animalCollection[0].GetComponentsInChildren(typeof(BoxCollider)).Length == 0 && this.animalCollection[1].GetComponentsInChildren(typeof(BoxCollider)).Length == 0 && this.animalCollection[0].activeSelf) {
			this.animalCollection[2].SetActive(true);
		}
		if (this.animalCollection[0].GetComponentsInChildren(typeof(BoxCollider)).Length == 0 && this.animalCollection[1].GetComponentsInChildren(typeof(BoxCollider)).Length == 0 && this.animalCollection[2].GetComponentsInChildren(typeof(BoxCollider)).Length == 0) {
			this.animalCollection[3].SetActive(true);
		}
		if (this.animalCollection[0].GetComponentsInChildren(typeof(BoxCollider)).Length == 0 && this.animalCollection[1].GetComponentsInChildren(typeof(BoxCollider)).Length == 0 && this.animalCollection[2].GetComponentsInChildren(typeof(BoxCollider)).Length == 0 && this.animalCollection[3].GetComponentsInChildren(typeof(BoxCollider)).Length == 0) {
			this.animalCollection[4].SetActive(true);
		}
		// This runs every frame once all five are dead, setting the same components again each
		// time.
		if (this.animalCollection[0].GetComponentsInChildren(typeof(BoxCollider)).Length == 0 && this.animalCollection[1].GetComponentsInChildren(typeof(BoxCollider)).Length == 0 && this.animalCollection[2].GetComponentsInChildren(typeof(BoxCollider)).Length == 0 && this.animalCollection[3].GetComponentsInChildren(typeof(BoxCollider)).Length == 0 && this.animalCollection[4].GetComponentsInChildren(typeof(BoxCollider)).Length == 0) {
			MonoBehaviour.print("sab maray gaey");
			this.lastCamera.SetActive(true);
			((FakeHorseRun_L1)this.fakeHorse.GetComponent(typeof(FakeHorseRun_L1))).enabled = true;
			((AutoPathL1_2)UnityEngine.GameObject.Find("Third Person Control new").GetComponent(typeof(AutoPathL1_2))).enabled = false;
		}
	}
	
}
