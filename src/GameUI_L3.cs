/*
 * Draws this level's HUD and its pause, level-clear and game-over panels with immediate-mode GUI.
 * On each OnGUI pass it picks what to show from static flags set by other scripts
 * (PlayerCollision_L3.isGameOver, AutoPath1_L3.OnFire) and from missionComplete, IsPause and
 * gameOver. Start records the score at level entry so that each retry button can roll
 * ScoreManipulation.gameScore back to it. Pausing, clearing the level and dying all freeze
 * Time.timeScale at 0.
 */
using UnityEngine;

public class GameUI_L3 : MonoBehaviour 
{

	private int coinCount;
	private bool isPurchase;
	private bool arrowBuy;
	private bool healthBuy;
	private bool horseBuy;
	private bool limitedCoin;
	private bool isBuy;
	private bool IsPause;
	private bool gameOver;
	
	public Texture texPause;
	public Texture texGameOver;
	public Texture texLevelClear;
	public Texture CoinTexture;
	public GUISkin guiSkin;
	AudioListener AudioLis;
	public Texture texBG;
	public AudioClip buttonClick;
	public static bool missionComplete;
	public int scoreInPreviousLevel;
	public Texture FireTexture;
	public bool missionCompAds;
	public bool isDeathAds;

	
	void Start () 

	{

		
		// Baseline for retries: the three restart buttons copy this back into the static gameScore
		// before reloading, which discards coins earned in the failed attempt.
		scoreInPreviousLevel = ScoreManipulation.gameScore;
		missionComplete = false;
		missionCompAds = true;
		isDeathAds = true;
		isPurchase = false;
		limitedCoin = false;
		IsPause = false;
		isBuy = false;
		// Retry from the level-clear or game-over panel reloads the scene while time is still
		// frozen at 0, so the reloaded scene depends on this reset.
		Time.timeScale = 1;
		// This only ever raises the volume. When SoundOn is not "True" the global volume stays as
		// it was, and Update's listener toggle handles muting.
		if(PlayerPrefs.GetString("SoundOn")=="True")
			AudioListener.volume = 1;
		
		
		

	}
	
	// Update is called once per frame
	void Update(){
		print (AutoPath1_L3.OnFire);
		// Looked up every frame. A GameObject named exactly "Camera" with an AudioListener must
		// exist, or the next line throws on null.
		AudioLis = GameObject.Find("Camera").GetComponent(typeof(AudioListener)) as AudioListener;

		// Any other value, including an unset key, leaves the listener as it was.
		if (PlayerPrefs.GetString("SoundOn")=="True")
			AudioLis.enabled = true;
		else if(PlayerPrefs.GetString("SoundOn")=="False")
			AudioLis.enabled = false;



	}

	void OnGUI(){
		GUI.skin = guiSkin;
	

		// The HUD shows only while the player is alive, unpaused, not yet cleared and OnFire is
		// set. Buttons are sized from Screen.height so they stay square: at 1280x720 the pause
		// button is 108 px wide at x 1126.
		if(!PlayerCollision_L3.isGameOver && !IsPause && AutoPath1_L3.OnFire && !missionComplete ){
			GUI.DrawTexture(new Rect(Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.width * 0.15f), FireTexture);
			GUI.DrawTexture (new Rect (Screen.width*0.02f, Screen.height*0.08f, Screen.height*0.18f, Screen.height*0.18f), CoinTexture);
			GUI.Label(new Rect(Screen.width*0.12f,Screen.height*0.15f,Screen.height*0.2f,Screen.height*0.2f), "   "+ ScoreManipulation.gameScore ,guiSkin.customStyles [8]);


			if (GUI.Button(new Rect(Screen.width*0.88f, Screen.height*0.035f, Screen.height*0.15f, Screen.height*0.15f), "", guiSkin.customStyles[4])){
				if(PlayerPrefs.GetString("SoundOn")=="True")
					audio.PlayOneShot(buttonClick,2f);
				// timeScale 0 stops everything driven by scaled time, and the pause block later in
				// this same pass then draws its panel.
				IsPause = true;
				Time.timeScale = 0;
				AudioListener.volume = 0;
				Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID","YOUR_CHARTBOOST_APP_SIGNATURE");
				Chartboost.CBBinding.showInterstitial("Default");

			}
			
					
		}

		// Runs on every OnGUI pass once the mission is complete, so timeScale and the saved flag
		// are rewritten repeatedly. LevelSelection reads level3Complete to unlock its fourth page.
		if(!PlayerCollision_L3.isGameOver && missionComplete && !IsPause){
			GUI.DrawTexture(new Rect(Screen.width * 0.27f, Screen.height * 0.04f, Screen.width * 0.48f, Screen.height * 0.92f), texLevelClear);
			Time.timeScale = 0;
			PlayerPrefs.SetString("level3Complete","True");
			PlayerPrefs.Save();
			if(missionCompAds)
			{
				LeadboltAd.loadDisplayAd();
				missionCompAds = false;
			}
			
			
			if (GUI.Button(new Rect(Screen.width*0.425f, Screen.height*0.35f, Screen.height*0.32f, Screen.height * 0.1f), " ", guiSkin.customStyles[6])){
				if(PlayerPrefs.GetString("SoundOn")=="True")
					audio.PlayOneShot(buttonClick,2f);
				IsPause = false;
				coinCount = 0;
				ScoreManipulation.gameScore = scoreInPreviousLevel;
				Application.LoadLevel(Application.loadedLevel);
				
			}
			
			
			if (GUI.Button(new Rect(Screen.width*0.425f, Screen.height*0.52f, Screen.height*0.32f, Screen.height * 0.1f),  " ", guiSkin.customStyles[5])){
				if(PlayerPrefs.GetString("SoundOn")=="True")
					audio.PlayOneShot(buttonClick,2f);
				IsPause = false;
				Application.LoadLevel(0);
				
			}

			// Loads scene 4, the index LevelSelection uses for its fourth page, but keeps the
			// current gameScore instead of zeroing it.
			if(GUI.Button(new Rect(Screen.width*0.425f, Screen.height*0.69f, Screen.height*0.32f, Screen.height * 0.1f), "", guiSkin.customStyles[9])){
				if(PlayerPrefs.GetString("SoundOn")=="True")
					audio.PlayOneShot(buttonClick,2f);
				IsPause = false;
				Application.LoadLevel(4);
				
			}
		}
		
		if(PlayerCollision_L3.isGameOver && !IsPause && !missionComplete){
			// Scheduled on every pass while the player is dead, so the panel appears roughly 1.4
			// seconds after death, when the first GameOver call sets gameOver.
			Invoke("GameOver",1.4f); 
			
			if (gameOver)
			{
				GUI.DrawTexture(new Rect(0 , 0, Screen.width, Screen.height), texBG);
				GUI.DrawTexture(new Rect(Screen.width*0.27f, Screen.height*0.04f, Screen.width*0.48f, Screen.height*0.92f), texGameOver);
				if (GUI.Button(new Rect(Screen.width*0.4255f, Screen.height*0.387f, Screen.height*0.32f, Screen.height * 0.1f), " ", guiSkin.customStyles[11])){
					if(PlayerPrefs.GetString("SoundOn")=="True")
						audio.PlayOneShot(buttonClick,2f);
					IsPause = false;
					coinCount = 0;
					ScoreManipulation.gameScore = scoreInPreviousLevel;
					Application.LoadLevel(Application.loadedLevel);
					
				}
				
				
				if (GUI.Button(new Rect(Screen.width*0.4255f, Screen.height*0.572f, Screen.height*0.32f, Screen.height * 0.1f), " ", guiSkin.customStyles[5])){
					if(PlayerPrefs.GetString("SoundOn")=="True")
						audio.PlayOneShot(buttonClick,2f);
					IsPause = false;
					Application.LoadLevel(0);
					
				}
				
			}

			// isDeathAds stays false until Start runs again, so this ad shows once per scene load.
			if (isDeathAds)
			{

				HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
				HZInterstitialAd.show("");
				isDeathAds = false;
			}

						
			
		}

		if(!PlayerCollision_L3.isGameOver && IsPause){
			GUI.DrawTexture(new Rect(0 , 0, Screen.width, Screen.height), texBG);
			GUI.DrawTexture(new Rect(Screen.width*0.27f, Screen.height*0.04f, Screen.width*0.48f, Screen.height*0.92f), texPause);
			
			
			
			if (GUI.Button(new Rect(Screen.width*0.425f, Screen.height*0.35f, Screen.height*0.32f, Screen.height * 0.1f), " ", guiSkin.customStyles[7])){
				IsPause = false;
				Time.timeScale = 1;
				AudioListener.volume = 1;
			}
			
			
			// AutoPath1_L3.OnFire is static and survives the reload, so it is cleared here, and
			// timeScale and volume are restored before leaving.
			if (GUI.Button(new Rect(Screen.width*0.425f, Screen.height*0.52f, Screen.height*0.32f, Screen.height * 0.1f),  " ", guiSkin.customStyles[6])){
				if(PlayerPrefs.GetString("SoundOn")=="True")
					audio.PlayOneShot(buttonClick,2f);
				IsPause = false;
				AutoPath1_L3.OnFire = false;
				coinCount = 0;
				Time.timeScale = 1;
				AudioListener.volume = 1;
				ScoreManipulation.gameScore = scoreInPreviousLevel;
				Application.LoadLevel(Application.loadedLevel);
				
			}
			
			
			if (GUI.Button(new Rect(Screen.width*0.425f, Screen.height*0.69f, Screen.height*0.32f, Screen.height * 0.1f),  " ", guiSkin.customStyles[5])){
				if(PlayerPrefs.GetString("SoundOn")=="True")
					audio.PlayOneShot(buttonClick,2f);
				Time.timeScale = 1;
				IsPause = false;
				AudioListener.volume = 1;
				Application.LoadLevel(0);
				
			}
		}
	
		
	}

	void GameOver(){
		gameOver =  true;
		Time.timeScale = 0;
	}

}
