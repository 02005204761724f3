using UnityEngine;

/// <summary>
/// Last link of the level's ending, on "Third Person Control": OnlyHorseRun_L2 enables it when the
/// fake horse arrives. The player gets on, then the mission is complete.
/// </summary>
[System.Serializable]
public class petrolbehviorgeton_L2 : MonoBehaviour {
	public GameObject player;
	public PlayerRelativeControl_L2 PlayerRelativeCont;
	public GameController_L2 GameControllerScript;

	void Start () {
		// Movement stays off, or its idle clips would stop the get-on clip.
		PlayerRelativeCont.enabled = false;
		player.animation.Play("archerHorseGetOn", PlayMode.StopAll);
		FireButton_L2.enableHorse = true;
		// up() runs once the get-on clip has played.
		Invoke("up", 1.1f);
	}

	public void up() {
		// The walks before may have left the controller off; its OnGUI draws the mission panel.
		GameControllerScript.enabled = true;
		GameController_L2.missionComplete = true;
	}
}
