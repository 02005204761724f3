using UnityEngine;

public static partial class Scenes
{
	// Scene 3, sword fight; 7, the level-3 controls ground.
	static void SwordFightScene()
	{
	}

	static void ControlsGroundScene()
	{
	}
}
