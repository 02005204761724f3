/*
 * Stage-select screen where level (1 to 4) picks the page shown. Arrow buttons step it, and each
 * page draws its banner, snaps mainCamera to the matching camerapos and offers a play button that
 * loads the scene index equal to level and zeroes ScoreManipulation.gameScore. Pages 2 to 4 show
 * lockTex instead until the previous level's completion preference, level1Complete to
 * level3Complete, is "True". GameUI_L3 writes level3Complete. Only page 1 has a button back to
 * scene 0.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {
	public GUISkin skin;
	/// <summary>
	/// Kept within 1 to 4 only by the arrow guards, so a starting value outside that range draws no
	/// page until it is stepped back in.
	/// </summary>
	public int level = 1;
	public Texture lockTex;
	public Transform camerapos1;
	public Transform camerapos2;
	public Transform camerapos3;
	public Transform camerapos4;
	public Texture stage1;
	public Texture stage2;
	public Texture stage3;
	public Texture stage4;
	public GameObject mainCamera;
	public AudioClip buttonClick;
	 // Use this for initialization

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}


	void OnGUI(){
		GUI.skin = skin;


		// && short-circuits, so on page 4 the forward arrow is not drawn at all rather than drawn
		// disabled.
		if ( level < 4 && GUI.Button (new Rect (Screen.width * 0.83f, Screen.height * 0.65f, Screen.height * 0.25f, Screen.height * 0.25f), "", skin.customStyles[1])){
			level += 1;
			if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick,2f);
		}
		
		
		if (level > 1 && GUI.Button (new Rect (Screen.width * 0.04f, Screen.height * 0.65f, Screen.height * 0.25f, Screen.height * 0.25f), "", skin.customStyles[2])){
			level -= 1;
			if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick,2f);
		}
		
		if (level == 1){
			GUI.DrawTexture(new Rect(Screen.width*0.27f, Screen.height*0.06f, Screen.width*0.48f, Screen.height*0.23f), stage1);
			// Set on every OnGUI pass, so the camera jumps straight to the page's view with no
			// blending.
			mainCamera.transform.position = camerapos1.position;
			mainCamera.transform.rotation = camerapos1.rotation;
			
			
			
			
			if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.53f, Screen.height * 0.42f, Screen.height*0.12f), "", skin.customStyles[3])){
				if(PlayerPrefs.GetString("SoundOn")=="True")
					audio.PlayOneShot(buttonClick,2f);
				Application.LoadLevel(1);
				// gameScore is static, so this zero carries into the loaded scene even though it
				// is set after the load call.
				ScoreManipulation.gameScore = 0;
						
				
			}
			
			
			if (GUI.Button(new Rect(Screen.width*0.06f, Screen.height*0.67f, Screen.height*0.28f, Screen.height * 0.22f), "",skin.customStyles[4])){
				if(PlayerPrefs.GetString("SoundOn")=="True")
					audio.PlayOneShot(buttonClick,2f);
				Application.LoadLevel(0);
				
			}
			
			
		}
		
		else if (level == 2){
			GUI.DrawTexture(new Rect(Screen.width*0.27f, Screen.height*0.06f, Screen.width*0.48f, Screen.height*0.23f), stage2);
			mainCamera.transform.position = camerapos2.position;
			mainCamera.transform.rotation = camerapos2.rotation;
			
			
			
			// An unset key does not equal "True", so this stage stays locked until level 1 has
			// been cleared.
			if (PlayerPrefs.GetString ("level1Complete") == "True")
			{
				if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.53f, Screen.height * 0.42f, Screen.height*0.12f), "", skin.customStyles[3]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
						audio.PlayOneShot(buttonClick,2f);
					Application.LoadLevel(2);
					ScoreManipulation.gameScore = 0;
					
					
				}

			}
			
			else{
				// The lock is drawn where the play button would sit, in place of it.
				GUI.DrawTexture (new Rect (Screen.width*0.355f, Screen.height*0.45f,Screen.height*0.62f,Screen.height*0.4f), lockTex);
			}
			
		}
		
		else if (level == 3){
			GUI.DrawTexture(new Rect(Screen.width*0.27f, Screen.height*0.06f, Screen.width*0.48f, Screen.height*0.23f), stage3);
			mainCamera.transform.position = camerapos3.position;
			mainCamera.transform.rotation = camerapos3.rotation;
			

			
			if (PlayerPrefs.GetString ("level2Complete") == "True")
			{
				if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.53f, Screen.height * 0.42f, Screen.height*0.12f), "", skin.customStyles[3]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
						audio.PlayOneShot(buttonClick,2f);
					Application.LoadLevel(3);
					ScoreManipulation.gameScore = 0;
					
					
				}
			}
			else{
				GUI.DrawTexture (new Rect (Screen.width*0.355f, Screen.height*0.45f,Screen.height*0.62f,Screen.height*0.4f), lockTex);
			}
			
		}
		
		else if (level == 4){
			GUI.DrawTexture(new Rect(Screen.width*0.27f, Screen.height*0.06f, Screen.width*0.48f, Screen.height*0.23f), stage4);
			mainCamera.transform.position = camerapos4.position;
			mainCamera.transform.rotation = camerapos4.rotation;
			

			if (PlayerPrefs.GetString ("level3Complete") == "True")
			{
				if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.53f, Screen.height * 0.42f, Screen.height*0.12f), "", skin.customStyles[3]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
						audio.PlayOneShot(buttonClick,2f);
					Application.LoadLevel(4);
					ScoreManipulation.gameScore = 0;
					
					
				}
				
				
			}
			
			else{
				GUI.DrawTexture (new Rect (Screen.width*0.355f, Screen.height*0.45f,Screen.height*0.62f,Screen.height*0.4f), lockTex);
			}
			
		}
	}
}
