using UnityEngine;

[System.Serializable]
public class GameController : MonoBehaviour 
{
	public Texture targetPointer;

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

	//For mission COmpleted
	public Texture missionCom;

	// For Pause
	public static bool isPause;

	// XP Bar Variables
	private Texture clockBG, clockFG;

	
	// For Level Clear Screenshot In The End if took a direct hit on castle
	public Texture levelClearTex;
		
	// Comming Soon On Pause Menu
	public Texture comingsoon;
		
	// For Snipper
	public Texture snipper;
	public Texture texSnipper;
	
	
	
	// For FireButton
	public Texture FireTexture;
	
	public Texture CoinTexture;
	
	// For Xp Bar
	public float currentHealth;
	private int btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight;

	// For Snipper ReloadingTime
	public int timeReload;
	
	// For Heyzap
	public HZInterstitialAd SHZInterstitialAd;
	
	// For The end ADS call
	public bool isDeathAds = true;
	
	// For Background Enables & Disables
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
	
	public GameObject playerRagdoll;
    
	// For Score
	public static int score;
		
	// For Best Score 
	int bestScore;
	
	// For ShowBar
	public static float MAX_HEALTH;
				
	// For Death Scenario
	public static bool playerDeath;
	public static bool onDeath;
		
	// For Mission Complete Screen
	public static bool missionComplete;
		
	public AudioClip buttonClick;
				
	void Start()
	{
		// timeScale persists across loads, and a GUI pass after a panel button can freeze it
		// again before the load, so it is set back to 1 here.
		Time.timeScale = 1;
		playerDeath = false;
		missionComplete = false;
		onDeath = false;
		isPause = false;
		score = 0;
		// Returns 0 when no best score has been stored yet, so any positive score replaces it.
		bestScore = PlayerPrefs.GetInt("bestScore");

		// Bar geometry scales with screen height only. Example: SH = 720 gives width (int)239.04 =
		// 239, height (int)30.96 = 30, X 43 and Y 21.
		btnHealthWidth = (int)(SH * 0.332f);
		btnHealthHeight = (int)(SH * 0.043f);
		btnHealthX = (int)(SH * 0.06f);
		btnHealthY = (int)(SH * 0.03f);
		// MAX_HEALTH is static and shared with other scripts. It is reset here on every scene
		// load, before currentHealth copies it.
		MAX_HEALTH = 1000;
		loadResources();
		currentHealth = MAX_HEALTH;

		isSnipper = false;

			
	}
	
	void Update()
	{
				
		// Runs once: the ragdoll shown here stops it on later frames, when Find no longer sees
		// the hidden archer.
		if(playerDeath == true && FireButton_L2.enableHorse == true && !playerRagdoll.activeSelf)
		{
			GameObject.Find("ArcherPlayer").SetActive(false);
				
			playerRagdoll.SetActive(true);
			// DeathDialogueBox fires two seconds after the ragdoll swaps in, so the death
			// animation plays before the game-over screen.
			Invoke("DeathDialogueBox",2);
		}
				
		// Debuging
		print(MAX_HEALTH);
	}
		
	void DeathDialogueBox()
	{
		onDeath = true;
	}
	
	void loadResources()
	{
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
			
		guiSkin.customStyles[4].fontSize = Screen.width / 40;
				
		if(!isSnipper && !playerDeath)
		{
			if(FireButton_L2.enableHorse == false)
			{
				// The marker sits at 45% of screen height while on foot and at 40% while
				// FireButton_L2.enableHorse is set. Hidden while zoomed or dead.
				GUI.DrawTexture(new Rect(Screen.width * 0.44f, Screen.height * 0.45f, Screen.width * 0.055f, Screen.height * 0.09f), targetPointer);
			}
			else
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.44f, Screen.height * 0.40f, Screen.width * 0.055f, Screen.height * 0.09f), targetPointer);
			}
		}
				
		if (!onDeath && !missionComplete && !isPause)
		{
				
			GUI.DrawTexture(new Rect(SW * 0.02f, SH * 0.08f, SH * 0.18f, SH * 0.18f), CoinTexture);
			GUI.Label(new Rect(SW * 0.12f, SH * 0.15f, SH * 0.2f, SH * 0.2f), "   " +score, guiSkin.customStyles[4]);
						
			GUI.DrawTexture(new Rect(Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.width * 0.15f), FireTexture);
					
					
			float healthBarWidth;
					
				
			// Only the exact value 999 keeps currentHealth and scales it by 100. Any other value
			// copies MAX_HEALTH and scales by 1000. Example: 1000 over 1000 times 239 / 1.23 gives
			// about 194 px.
			if(GameController.MAX_HEALTH == 999)
			{
				healthBarWidth = (currentHealth / 100) * btnHealthWidth/1.23f;
			}
			else
			{
				currentHealth = GameController.MAX_HEALTH;
				healthBarWidth = (currentHealth / 1000) * btnHealthWidth/1.23f;
			}
					

			// The height is h - 1.6h = -0.6h, so the fill is drawn upward from its y. Example: h =
			// 30 gives -18 at y = 21 * 2.1 = 44.1.
			GUI.DrawTexture(new Rect(SH * 0.101f, btnHealthY + (btnHealthY * 1.1f), healthBarWidth, (btnHealthHeight - (btnHealthHeight * 1.6f))), clockFG);			
			GUI.DrawTexture (new Rect (btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
					
					
			if (isSnipper == true)
			{
				// Narrowing the field of view gives the zoom. Leaving scope mode restores 60 on
				// the next GUI pass.
				camera.fieldOfView = 10;
						
				GUI.DrawTexture(new Rect(0, 0, SW, SH), snipper, ScaleMode.StretchToFill);
			}
			else
			{
				camera.fieldOfView = 60;
			}
						
								
			// GUI.Button is evaluated first, so the scope is always drawn. The toggle only takes
			// effect once Time.time exceeds timeReload.
			if(GUI.Button (new Rect(Screen.width * 0.85f, Screen.height * 0.48f, SH * 0.18f, SH * 0.18f), texSnipper, guiSkin.customStyles[0]) && !(Time.time <= timeReload))
			{
				isSnipper = !isSnipper;
			}
						
						
			if(MAX_HEALTH > 0 && isSnipper == false)							
			{
						
				if(GUI.Button (new Rect(SW * 0.88f, SH * 0.035f, SH * 0.15f, SH * 0.15f), texPause, guiSkin.customStyles[0]))
				{
						
					if(PlayerPrefs.GetString("SoundOn") == "True")
					{
						audio.PlayOneShot(buttonClick, 2);
					}
					
					isPause = true;			
					// OnGUI keeps running at timeScale 0, so the pause buttons below still respond
					// while gameplay is frozen.
					Time.timeScale = 0;
				

					//Heyzap
					HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
					HZInterstitialAd.show (null);
				}
			}
		}
				
		if(MAX_HEALTH > 0 && isPause == true)
		{
					
			touchpad.SetActive(false);
			fireButton.SetActive(false);				
					
			GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);
			GUI.DrawTexture(new Rect(SW * 0.12f, SH * 0.2f, SW * 0.75f, SH * 0.6f), pausetex);
					
			// Back button
			if (GUI.Button (new Rect (SW * 0.26f, SH * 0.52f, SH * 0.2f, SH * 0.06f), string.Empty, guiSkin.customStyles[3]))
			{

				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				
				isPause = false;
						
				touchpad.SetActive(true);
				fireButton.SetActive(true);
						
				// timeScale is global and survives scene loads. Every exit path resets it to 1
				// before leaving.
				Time.timeScale = 1;
			}
						
			// Refresh button
			if (GUI.Button (new Rect (SW * 0.435f, SH * 0.52f, SH * 0.2f, SH * 0.06f), string.Empty, guiSkin.customStyles[1]))
			{
						
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				
				Time.timeScale = 1;

				Application.LoadLevel(Application.loadedLevel);
			}
					
				
			// Menu button
			if (GUI.Button (new Rect (SW * 0.61f, SH * 0.52f, SH * 0.2f, SH * 0.06f), string.Empty, guiSkin.customStyles[2]))
			{
						
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				
				Time.timeScale = 1;

				print ("Menu Clicked");
						
				Application.LoadLevel(0);
						
						
			}
					
		}
				
				
		//GameOver or Mission Complete
		if(MAX_HEALTH > 0 && missionComplete == true)
		{
					
					
			
			Time.timeScale = 0;
					
			// This block runs on every GUI pass while the screen is up. The comparison makes
			// bestScore get written once, not every frame.
			if (score > bestScore)
			{
				bestScore = score;
				PlayerPrefs.SetInt ("bestScore", bestScore);
				PlayerPrefs.Save();
					
			}
						
			touchpad.SetActive(false);
			fireButton.SetActive(false);
					
			GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);
			GUI.DrawTexture(new Rect(SW * 0.12f, SH * 0.2f, SW * 0.75f, SH * 0.6f), missionCom);
					
			// Refresh button
			if (GUI.Button (new Rect (SW * 0.3f, SH * 0.535f, SH * 0.2f, SH * 0.06f), string.Empty, guiSkin.customStyles[1]))
			{
						
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				
				
				// LoadLevel takes effect at the end of the frame. A later GUI pass in the frame
				// sets timeScale to 0 again, and Start sets it back to 1 in the new scene.
				Application.LoadLevel(Application.loadedLevel);
				print ("Restart Clicked");
			
				Time.timeScale = 1;
			}
					
				
			// Menu buttion
			if (GUI.Button (new Rect (SW * 0.55f, SH * 0.535f, SH * 0.2f, SH * 0.06f), string.Empty, guiSkin.customStyles[2]))
			{
						
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				
				
				Time.timeScale = 1;
				
				Application.LoadLevel(0);
				print ("Menu Clicked");
			}
			
			
			if (GUI.Button (new Rect (SW * 0.75f, SH * 0.535f, SH * 0.2f, SH * 0.06f), "NEXT LEVEL"))
			{
						
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				
				
				Time.timeScale = 1;
				
				// Next level always loads scene index 3, whichever level is current.
				Application.LoadLevel(3);
				print ("Menu Clicked");
			}
			
		}
				
				
		//GameOver or Mission Complete
		if(onDeath == true)
		{
			Time.timeScale = 0;
					
			if (score > bestScore)
			{
				bestScore = score;
				PlayerPrefs.SetInt ("bestScore", bestScore);
				PlayerPrefs.Save();
					
			}
						
			touchpad.SetActive(false);
			fireButton.SetActive(false);
					
			GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);
			GUI.DrawTexture(new Rect(SW * 0.12f, SH * 0.2f, SW * 0.75f, SH * 0.6f), gameOver);
					
			// Refresh button
			if (GUI.Button (new Rect (SW * 0.3f, SH * 0.535f, SH * 0.2f, SH * 0.06f), string.Empty, guiSkin.customStyles[1]))
			{
						
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				
				
				Application.LoadLevel(Application.loadedLevel);
				
				Time.timeScale = 1;
			}
					
				
			// Menu button
			if (GUI.Button (new Rect (SW * 0.55f, SH * 0.535f, SH * 0.2f, SH * 0.06f), string.Empty, guiSkin.customStyles[2]))
			{
						
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				

				Time.timeScale = 1;
				Application.LoadLevel(0);
			}
					
			
			// OnGUI is called several times per frame. The flag limits the interstitial to one per
			// scene load, because nothing here sets it back to true.
			if(isDeathAds == true)
			{
				Chartboost.CBBinding.init ("YOUR_CHARTBOOST_APP_ID","YOUR_CHARTBOOST_APP_SIGNATURE");
				Chartboost.CBBinding.showInterstitial("Default");
				
				isDeathAds = false;
			}
					
					
		}
	}  
}
