using UnityEngine;

public static partial class Scenes
{
	// Scene 1, wolves.
	static void WolvesScene()
	{
	}
}
