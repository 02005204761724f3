/*
 * Component with an empty Update; attaching it adds no per-frame behaviour.
 */
using UnityEngine;

[System.Serializable]
public class rope_L2 : MonoBehaviour {
	public void Update () {}


}
