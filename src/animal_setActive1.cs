using UnityEngine;
[System.Serializable]
public class animal_setActive1 : MonoBehaviour {
public GameObject Animal;
public bool setCollider;
public GameObject plane;
public GameObject Camera1;
// Use this for initialization
void Start () {
// The wolf is looked up by name and starts hidden until the trigger fires.
Animal = GameObject.Find("STANDARD_WOLFCopy");
Animal.SetActive(false);
setCollider=true;
}

// Update is called once per frame
void Update () {
	// After any trigger entry, the plane is deactivated every frame.
	if(!setCollider){plane.SetActive(false);}
}

public void OnTriggerEnter(Collider other) {
Animal.SetActive(true);
setCollider=false;
}
}
