/*
 * Removes coins named "score" on trigger contact and draws a coin icon with the value of
 * ScoreManipulation.gameScore, which this class does not change.
 */
using UnityEngine;

[System.Serializable]
public class score : MonoBehaviour {
	public static int p;
	public GUISkin guiSkin;

	public Texture CoinTexture;

	public void Start () {
	}

	public void Update () {
	}

	public void OnTriggerEnter (Collider obj) {
		if (obj.gameObject.name == "score") {
			print("trigger");
			// The coin's whole GameObject goes, not just its Collider.
			Destroy(obj.gameObject, 0);
		}
	}

	public void OnGUI () {
		// The square icon scales with screen height; at 1080 px high it is 194.4 px per side.
		GUI.DrawTexture(new Rect(Screen.width * 0.02f, Screen.height * 0.08f, Screen.height * 0.18f, Screen.height * 0.18f), CoinTexture);

		// The skin needs at least one custom style, since index 0 is read every GUI pass.
		GUI.Label(new Rect(Screen.width * 0.12f, Screen.height * 0.15f, Screen.height * 0.2f, Screen.height * 0.2f), " " + ScoreManipulation.gameScore, guiSkin.customStyles[0]);
	}
}
