using UnityEngine;

public static partial class Scenes
{
	// Scene 4, horse run.
	static void HorseRunScene()
	{
	}
}
