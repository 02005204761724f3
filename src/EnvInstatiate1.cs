/*
 * Spawns one copy of envPrefab at insPoint's position and rotation when the scene starts.
 */
using UnityEngine;

[System.Serializable]
public class EnvInstatiate1 : MonoBehaviour
{

	// Use this for initialization
	public virtual void Start ()
	{
		GameObject spawn = (GameObject)Instantiate(envPrefab,insPoint.transform.position,insPoint.transform.rotation);
	}
	
	public GameObject insPoint;
	public GameObject envPrefab;
}
