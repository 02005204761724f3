using UnityEngine;

[System.Serializable]
public class DestroyMe : MonoBehaviour
{

	// Use this for initialization
	public virtual void Start ()
	{
	// Removes this object three seconds after it starts.
	Destroy(this.gameObject, 3.0f);
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	
	}
	
	
}
