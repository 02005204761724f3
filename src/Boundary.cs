using UnityEngine;
using System;

[Serializable]
public class Boundary
{
	public Vector2 min = Vector2.zero, max = Vector2.zero; // INSPECTOR VARIABLES DECLARED
}
