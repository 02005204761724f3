/*
 * Runs the in-level HUD, pause screen, game-over screen and mission-complete screen with Unity's
 * immediate-mode GUI. Start clears the shared static flags, score and health and sizes the health
 * bar. OnGUI then chooses what to draw on each pass from the static MAX_HEALTH, isPause and
 * missionComplete values, which any script can change. Update watches MAX_HEALTH, and once it
 * reaches zero it plays the death animation and schedules a time freeze. Every overlay button sets
 * Time.timeScale back to 1 before it resumes or loads a scene.
 */
using UnityEngine;

[System.Serializable]
public class GameController1 : MonoBehaviour 
{
	// Target Pointer
	private Texture targetPointer;

	// Display aspect ratio

	private float SW = Screen.width, SH = Screen.height; 
	
	// Skinned GUI
	public GUISkin guiSkin;
	
	// Skinned GUI Texture
	
	public Texture texPause;
	private Texture texResume, texRestart, texMenu;
	public Texture texBG, pausetex;
	
	// For Game Over
	public Texture gameOver;

	// For Pause
	public static bool isPause;

	// XP Bar Variables
	public Texture clockBG, clockFG;
	
	// For Show Bar
	public static float MAX_HEALTH;

	
	// For Level Clear Screenshot In The End if took a direct hit on castle
	public Texture levelClearTex;
		
	// Comming Soon On Pause Menu
	public Texture comingsoon;
		
	// For Snipper
	public Texture snipper;
	public Texture texSnipper;
	
	// For Mission Complete
	public Texture missionCom;
	public float currentHealth;
	/// <summary>
	/// Health bar placement in pixels, set in Start from screen height only.
	/// </summary>
	private int btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight;

	// For Snipper ReloadingTime
	public int timeReload;
		
	public GameObject joystick;
	public GameObject touchpad;
	public GameObject fireButton;
	public GameObject level;
		
	// For Infinite Game Levels
	public static bool stage1;
	public static bool stage2;
	public static bool stage3;
	public static bool stage4;
	public static bool stage5;
		
	// For Snipper
	public static bool isSnipper;
		
	public GameObject player;
		
    //For Mission
	public static bool onDeath, missionComplete;
		
	// For Death or Mission Complete Ads
	public bool missionCompAds, isDeathAds;

	//Score Manipulation Scripts
		
	public static int score;
	int bestScore;
	
	// testing coins Texture
	public Texture CoinTexture;
		
	public AudioClip buttonClick;
				
	/// <summary>
	/// Static fields keep their values across Application.LoadLevel, so this reset matters. Without
	/// it, a reloaded scene would open on the previous pause or mission-complete screen.
	/// </summary>
	void Start()
	{
				
				
		Time.timeScale = 1;

		missionCompAds = true;
		isDeathAds = true;
		MAX_HEALTH = 1000;
		onDeath = false;
		missionComplete = false;

		touchpad.SetActive(true);
		fireButton.SetActive(true);
		isPause = false;
		score = 0;
	
		// All four values scale with screen height, so the bar keeps its shape. At SH 1080 they
		// come out as width 358, height 46, x 64 and y 32.
		btnHealthWidth = (int)(SH * 0.332f);
		btnHealthHeight = (int)(SH * 0.043f);
		btnHealthX = (int)(SH * 0.06f);
		btnHealthY = (int)(SH * 0.03f);
		// This is only a seed value. OnGUI replaces it with MAX_HEALTH on every pass unless
		// MAX_HEALTH is 999.
		currentHealth = FireButton1.MAX_HEALTH;
		
		isSnipper = false;
	}
	
	void Update()
	{
		// Testing Prefs
		print (" prefs value is: "+PlayerPrefs.GetString("level1Complete"));
		
		//Player is dead so cal the TansiToDeath
		if(MAX_HEALTH <= 0)
		{
			player.animation.Play ("die1", PlayMode.StopAll);
			Invoke ("DeathTime", 3);
		}
				
				
	}
		
		
	/// <summary>
	/// Freezes gameplay. OnGUI keeps running at a timeScale of 0, so the game-over buttons still
	/// respond.
	/// </summary>
	void DeathTime()
	{
		//Pause the whole game
		Time.timeScale = 0;
	}
	void loadResources()
	{
		gameOver = (Texture)Resources.Load("game-over", typeof(Texture));
		pausetex = (Texture)Resources.Load("texPause", typeof(Texture));
		texPause = (Texture)Resources.Load("pause", typeof(Texture));
				
		// targetPointer
		targetPointer = (Texture)Resources.Load("targetPointer", typeof(Texture));

		texResume = (Texture)Resources.Load("texResume", typeof(Texture));
		texRestart = (Texture)Resources.Load("texRestart", typeof(Texture));
		texMenu = (Texture)Resources.Load("texMenu", typeof(Texture));
		texBG = (Texture)Resources.Load("texBG", typeof(Texture));
		
		clockBG = (Texture)Resources.Load("clockBG", typeof(Texture));
		clockFG = (Texture)Resources.Load("clockFG", typeof(Texture));
						
	}
	
	
	void OnGUI()
	{
		GUI.skin = guiSkin;
			
		// The score label's font scales with width. A 1920-pixel-wide screen gives size 48.
		guiSkin.customStyles[4].fontSize = Screen.width / 40;
				
				
		// The HUD shows only while the player is alive, not paused and the mission is not
		// complete.
		if (MAX_HEALTH > 0 && !isPause && !missionComplete)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.02f, Screen.height * 0.08f, Screen.height * 0.18f, Screen.height * 0.18f), CoinTexture);
			// Shows ScoreManipulation.gameScore rather than this class's own score field.
			GUI.Label(new Rect(Screen.width * 0.12f, Screen.height * 0.15f, Screen.height * 0.2f, Screen.height * 0.2f), "   " +ScoreManipulation.gameScore, guiSkin.customStyles[4]);
			

			float healthBarWidth;
					
				
			// At 999, the stored currentHealth is scaled out of 100. Otherwise currentHealth
			// mirrors MAX_HEALTH out of 1000. With btnHealthWidth 358, full health of 1000 gives
			// 358 / 1.23, about 291 px, and 500 gives about 145 px.
			if(MAX_HEALTH == 999)
			{
				healthBarWidth = (currentHealth / 100) * btnHealthWidth/1.23f;
			}
			else
			{
				currentHealth = MAX_HEALTH;
				healthBarWidth = (currentHealth / 1000) * btnHealthWidth/1.23f;
			}
					

			GUI.DrawTexture(new Rect(Screen.height * 0.101f, btnHealthY + (btnHealthY * 1.1f), healthBarWidth, (btnHealthHeight - (btnHealthHeight * 1.6f))), clockFG);			
			// The background is drawn after the fill, so it layers over it.
			GUI.DrawTexture (new Rect (btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);


			// Setting isPause here hides the HUD on later passes. The pause block below also draws
			// in this same pass.
			if(GUI.Button (new Rect(Screen.width * 0.88f, Screen.height * 0.035f, Screen.height * 0.15f, Screen.height * 0.15f), texPause, guiSkin.customStyles[0]))
			{
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				
				isPause = true;
				
				// For ChartBoost Pause Screen Ads
				Time.timeScale = 0;
				
                Chartboost.CBBinding.init ("YOUR_CHARTBOOST_APP_ID","YOUR_CHARTBOOST_APP_SIGNATURE");
                Chartboost.CBBinding.showInterstitial("Default");
			}
		}

				
				
		//Show the Pause Box
		if(MAX_HEALTH > 0 && isPause == true)
		{
					
			// Needs MAX_HEALTH above zero, so pause and game over never draw together.
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texBG);
			GUI.DrawTexture(new Rect(Screen.width * 0.27f, Screen.height * 0.04f, Screen.width * 0.48f, Screen.height * 0.92f), pausetex);
					
					
			//Resume
			if (GUI.Button (new Rect (Screen.width * 0.425f, Screen.height * 0.35f, Screen.height * 0.32f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[3]))
			{
						
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				
				// Clearing isPause and restoring time brings the HUD back on the next pass.
				isPause = false;
				Time.timeScale = 1;
			}
						
			//Refresh The Game
			if (GUI.Button (new Rect (Screen.width * 0.425f, Screen.height * 0.52f, Screen.height * 0.32f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[14]))
			{
						
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				
				Time.timeScale = 1;
						
				isPause = false;
				Application.LoadLevel(Application.loadedLevel);
				// LoadLevel completes at the end of the frame, so this reset still applies. Start
				// resets only this class's own score, so gameScore has to be cleared here.
				ScoreManipulation.gameScore = 0;
						
			}
					
			// Back to Menu
			if (GUI.Button (new Rect (Screen.width * 0.425f, Screen.height * 0.69f, Screen.height * 0.32f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[2]))
			{
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				
				Time.timeScale = 1;

				print ("Menu Clicked");
						
				isPause = false;
						
				Application.LoadLevel(0);
						
						
			}
					
		}
				
				
		//GameOver or Mission Complete
		if(MAX_HEALTH <= 0)
		{
					
			// Both the HUD and pause blocks require health above zero, so this screen replaces
			// them.
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texBG);
			GUI.DrawTexture(new Rect(Screen.width * 0.27f, Screen.height * 0.04f, Screen.width * 0.48f, Screen.height * 0.92f), gameOver);
					
					
			// Refresh Game
			if (GUI.Button (new Rect (Screen.width * 0.4255f, Screen.height * 0.387f, Screen.height * 0.32f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[1]))
			{
						
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				
				Application.LoadLevel(Application.loadedLevel);
				ScoreManipulation.gameScore = 0;
				
				Time.timeScale = 1;
			}
					
				
			// Back to Menu
			if (GUI.Button (new Rect (Screen.width * 0.4255f, Screen.height * 0.572f, Screen.height * 0.32f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[2]))
			{
						
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				
				Time.timeScale = 1;
				
				Application.LoadLevel(0);
			}

					
			// Limits the interstitial to one call, although this block runs on every pass.
			if(isDeathAds == true)
			{
				//Heyzap
				HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
				HZInterstitialAd.show (null);
				isDeathAds = false;
			}
					
		}
				
		//GameOver or Mission Complete
		if(MAX_HEALTH > 0 && missionComplete == true)
		{
			// Re-freezes time and saves the completion flag on every pass while this screen is
			// showing.
			Time.timeScale = 0;


			PlayerPrefs.SetString("level1Complete", "True");
			PlayerPrefs.Save();
					
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texBG);
			GUI.DrawTexture(new Rect(Screen.width * 0.27f, Screen.height * 0.04f, Screen.width * 0.48f, Screen.height * 0.92f), missionCom);
			
			// Refresh Game
			if (GUI.Button (new Rect (Screen.width * 0.425f, Screen.height * 0.35f, Screen.height * 0.32f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[14]))
			{
						
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				
				
				Application.LoadLevel(Application.loadedLevel);
				
				ScoreManipulation.gameScore = 0;
				Time.timeScale = 1;
			}
					
				
			// Back to Menu
			if (GUI.Button (new Rect (Screen.width * 0.425f, Screen.height * 0.52f, Screen.height * 0.32f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[2]))
			{
						
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				
				
				Time.timeScale = 1;
				
				Application.LoadLevel(0);
			}
			
			//NExt level
			if (GUI.Button (new Rect (Screen.width * 0.425f, Screen.height * 0.69f, Screen.height * 0.32f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[8]))
			{
						
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				
				
				// Writes the same flag again before loading scene 2.
				PlayerPrefs.SetString("level1Complete", "True");
				PlayerPrefs.Save();
						
				Time.timeScale = 1;
				Application.LoadLevel(2);
			}
					
					
			// Loads the display ad only once per scene start.
			if (missionCompAds == true)
			{
				LeadboltAd.loadDisplayAd();
				missionCompAds = false;
			}
					
					
		}
	}  
}
