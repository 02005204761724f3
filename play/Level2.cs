using UnityEngine;

public static partial class Scenes
{
	// Scene 2, enemy archers.
	static void ArchersScene()
	{
	}
}
