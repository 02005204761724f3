using UnityEngine;
using System;

[System.Serializable]
public class CallLeadbolt : MonoBehaviour
{

	// Use this for initialization
	public virtual void Start ()
	{
	LeadboltAd.loadDisplayAd();
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	
	}
	
	
}
