/*
 * A Unity main menu drawn with immediate-mode GUI. Start normalises the "MusicOn" and "SoundOn"
 * preferences to "True" or "False" and loads textures from Resources. Update keeps the attached
 * audio source in line with "MusicOn" and toggles the quit dialog on Escape. OnGUI shows one of
 * four screens each frame: the quit dialog when isQuit is set, otherwise settings, help or the
 * main buttons, chosen by isSetting and isHelp. Settings buttons write their changes to
 * PlayerPrefs, and Update and the click checks read them back from there.
 */
using UnityEngine; 
using System.Collections; 
[ System.Serializable]
public class Boundary_L3{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}

[ System.Serializable]
public class MainMenu : MonoBehaviour {
	private Texture playBtn;
	public Texture musicOnText;
	public Texture musicOffText;
	public Texture texShare;
	public Texture texApp;
	public Texture texSoundOn;
	public Texture texSoundOff;
	public Texture texTitle;
	public Texture texQuit;
	public Texture texTryMe;
	public Texture texDialogue;
	public Texture texCancel;
	public Texture texHelp;
	public Texture menu_bg;
	public Texture setting_bg;
	public Texture BG;
	public GUISkin mySkin;
	private bool isQuit = false;
	private bool istexTryMe = true;
	public bool isSetting;
	public bool isHelp;
	public AudioClip buttonClick;
	
	public void Start () {
		// Sets time to run at normal speed on entering the menu, whatever a previous scene left it
		// at.
		Time.timeScale =1;
		// Any stored value other than "False", including a missing key, becomes "True", so later
		// checks only ever compare against these two strings.
		if ( PlayerPrefs.GetString("MusicOn") =="False") {
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
			
		}
		else 
		{
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}
		if ( PlayerPrefs.GetString("SoundOn") =="False") {
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
			
		}
		else 
		{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
			
		}
		LoadMyResources();	
		
	}	
	public void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) isQuit=!isQuit;
		// Runs every frame, so a music change made in settings takes effect on the next Update.
		if (PlayerPrefs.GetString("MusicOn") =="True") {
			audio.enabled = true;
		}
		if (PlayerPrefs.GetString("MusicOn") =="False") {
			audio.enabled = false;
		}
	}
	public void OnGUI() {
		GUI.skin = mySkin;
		GUI.DrawTexture(new Rect(Screen.width*0.18f,Screen.height*-0.02f,Screen.width*0.67f,Screen.height*0.34f), texTitle);
		// Any key or mouse press closes the help screen.
		if (isHelp ) if (Input.anyKeyDown) isHelp = false ;
		
		if (isQuit==false) {
			if (isSetting==false && isHelp==false) {
				
				
				// Button widths use Screen.height, like their heights, so the buttons keep their
				// shape across aspect ratios.
				GUI.DrawTexture(new Rect (Screen.width*0.0365f, Screen.height*0.22f,Screen.width*0.31f ,Screen.height*0.75f), menu_bg);
				
				// The click sound plays only when SoundOn is "True", at volume scale 2.
				if (GUI.Button (new Rect (Screen.width*0.1f,Screen.height*0.37f,Screen.height*0.32f ,Screen.height*0.1f),string.Empty,mySkin.customStyles[1])) {
						if ( PlayerPrefs.GetString("SoundOn") =="True") {
							audio.PlayOneShot(buttonClick,2);}
						
						// The coroutine runs up to its first yield right away, so the activity
						// indicator starts before the scene at build index 5 begins loading.
						StartCoroutine(Load());
						Application.LoadLevel(5);
						
				} 
				
				
				if (GUI.Button (new Rect (Screen.width*0.1f,Screen.height*0.655f,Screen.height*0.32f ,Screen.height*0.1f),"",mySkin.customStyles[3])) {
						if ( PlayerPrefs.GetString("SoundOn") =="True") {
							audio.PlayOneShot(buttonClick,2);}
						
						// Opens a store page in the browser, except when running in the Windows
						// editor.
						if (Application.platform != RuntimePlatform.WindowsEditor)
				            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
				        
				}
				
				
				if (GUI.Button (new Rect (Screen.width*0.1f,Screen.height*0.8f,Screen.height*0.32f ,Screen.height*0.1f),"",mySkin.customStyles[4])) {
						if ( PlayerPrefs.GetString("SoundOn") =="True") {
							audio.PlayOneShot(buttonClick,2);}
						isHelp =true;
				}
				if (GUI.Button (new Rect (Screen.width*0.1f,Screen.height*0.51f,Screen.height*0.32f ,Screen.height*0.1f),"",mySkin.customStyles[2])) {
						if ( PlayerPrefs.GetString("SoundOn") =="True") {
							audio.PlayOneShot(buttonClick,2);}
						isSetting =true;
				}
			}
			
			else if(isSetting){
				
				GUI.DrawTexture(new Rect (0, 0,Screen.width, Screen.height), BG);
				GUI.DrawTexture(new Rect (Screen.width*0.295f, Screen.height*0.1f,Screen.width*0.435f ,Screen.height*0.85f), setting_bg);
				// Cancel returns to the main buttons on the next OnGUI pass.
				if (GUI.Button (new Rect (Screen.width*0.658f,Screen.height*0.17f,Screen.height*0.11f ,Screen.height*0.11f),texCancel,mySkin.customStyles[11]))
					isSetting = false;
				// Turning music off plays no click; turning it back on plays the click whatever
				// SoundOn holds.
				if(PlayerPrefs.GetString("MusicOn")=="True"){
					if (GUI.Button (new Rect (Screen.width*0.37f,Screen.height*0.48f,Screen.height*0.2f ,Screen.height*0.2f),
						musicOnText,mySkin.customStyles[8])
					) {
						PlayerPrefs.SetString("MusicOn","False");
						PlayerPrefs.Save();
					}
				}
				else {
					if (GUI.Button(new Rect (Screen.width*0.37f,Screen.height*0.48f,Screen.height*0.2f ,Screen.height*0.2f),
						musicOffText,mySkin.customStyles[7])) {
						audio.PlayOneShot(buttonClick,2);
						PlayerPrefs.SetString("MusicOn","True");
						
						PlayerPrefs.Save();
					}
				}
				
				
				
				
				// Turning sound on plays a click as confirmation, while turning it off plays none.
				if(PlayerPrefs.GetString("SoundOn")=="True"){
					if (GUI.Button (new Rect (Screen.width*0.54f,Screen.height*0.48f,Screen.height*0.2f ,Screen.height*0.2f),texSoundOn,mySkin.customStyles[9])) {
						
						PlayerPrefs.SetString("SoundOn","False");
						PlayerPrefs.Save();
					}
				}
				else {
					if (GUI.Button(new Rect (Screen.width*0.54f,Screen.height*0.48f,Screen.height*0.2f ,Screen.height*0.2f),texSoundOff,mySkin.customStyles[10])) {
						audio.PlayOneShot(buttonClick,2);
						PlayerPrefs.SetString("SoundOn","True");
						
						PlayerPrefs.Save();
					}
				}
			}
			else if(isHelp){
				GUI.DrawTexture(new Rect (0, 0,Screen.width, Screen.height), texHelp);
				
			}
		}
		else {
			
			GUI.DrawTexture(new Rect (Screen.width*0.3f, Screen.height*0.25f,Screen.width*0.4f ,Screen.height*0.65f), texQuit);
			// Both buttons are square, sized from screen height, and sit side by side at 63% of
			// screen height.
			if (GUI.Button(new Rect (Screen.width*0.405f,Screen.height*0.35f+Screen.height*0.28f,Screen.height*0.14f ,Screen.height*0.14f),"",mySkin.customStyles[12])){
				Application.Quit();}
			if (GUI.Button (new Rect (Screen.width*0.52f,Screen.height*0.35f+Screen.height*0.28f,Screen.height*0.14f ,Screen.height*0.14f),"",mySkin.customStyles[11]))
				isQuit=false;
		}
	}
	/// <summary>
	/// Replaces any textures assigned in the inspector; Resources.Load returns null for a name it
	/// cannot find, leaving that field null.
	/// </summary>
	public void LoadMyResources() {
		playBtn= (Texture)Resources.Load ("Play", typeof(Texture));
		musicOnText= (Texture)Resources.Load ( "Music_On_Btn", typeof(Texture));
		musicOffText= (Texture)Resources.Load ("Music_Off_Btn", typeof(Texture));
		texShare= (Texture)Resources.Load ( "Share_Btn", typeof(Texture));
		texApp= (Texture)Resources.Load ( "more_apps_btn", typeof(Texture));
		texSoundOn = (Texture)Resources.Load ( "Sound_On_Btn", typeof(Texture));
		texSoundOff= (Texture)Resources.Load ( "Sound_Off_Btn", typeof(Texture));
		texTryMe= (Texture)Resources.Load ( "texTryMe", typeof(Texture));
		texDialogue= (Texture)Resources.Load ( "Dialogue", typeof(Texture));
		texCancel= (Texture)Resources.Load ( "cancel", typeof(Texture));
	}
	/// <summary>
	/// Shows the platform's large activity indicator; the zero-second wait only ends the coroutine
	/// after that point.
	/// </summary>
	public IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle ( AndroidActivityIndicatorStyle.Large);
		
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0.0f);
		
	}
}
