/*
 * Runs level 2's in-game HUD and its pause, mission-complete and game-over screens with
 * immediate-mode GUI. The public static flags and MAX_HEALTH are reset in Start and can be read or
 * set by other scripts. Update turns playerDeath into the ragdoll and, two seconds later, into
 * onDeath. On every GUI event OnGUI chooses what to draw from those flags: the HUD only while no
 * screen is open, and overlays that set Time.timeScale to 0 and hide the on-screen controls. The
 * overlay buttons set timeScale back to 1 before loading a scene.
 */
using UnityEngine;

[System.Serializable]
public class GameController_L2 : MonoBehaviour {
	/// <summary>
	/// Screen size is read once, when the component is created; the layout below mixes these values
	/// with live Screen.width and Screen.height.
	/// </summary>
	float SW = Screen.width, SH = Screen.height;
	//===================
	//Textures and pointers
    public Texture targetPointer;
	public GUISkin guiSkin;
	public Texture texPause;
	Texture texResume;
	Texture texRestart;
	Texture texMenu;
	public Texture texBG;
	public Texture pausetex;
	public Texture gameOver;
	public Texture missionCom;
    [HideInInspector]
    public static bool isPause;
    Texture clockBG,clockFG;
    //health bar / energy 
    //Score
    [HideInInspector]
    public static int score;
    int bestScore;

    [HideInInspector]
    public static float MAX_HEALTH;

    [HideInInspector]
    public static bool playerDeath;

    [HideInInspector]
    public static bool onDeath;

    [HideInInspector]
    public static bool missionComplete;
    public Texture levelClearTex,comingsoon; 
	
	//audioSource
	
	      public AudioClip buttonClick;
	
	
	
	[HideInInspector]
    public static bool stage1;
    [HideInInspector]
    public static bool stage2;
    [HideInInspector]
    public static bool stage3;
    [HideInInspector]
    public static bool stage4;
    [HideInInspector]
    public static bool stage5;
   
     //for snipper
    public Texture snipper;
    public Texture texSnipper;

    [HideInInspector]
    public static bool isSnipper=false;

    int btnHealthX, btnHealthY; // HUD values
    int btnHealthWidth, btnHealthHeight;//HUD sizes
    public Texture FireTexture;
    public Texture CoinTexture;
    /// <summary>
    /// Unless MAX_HEALTH is exactly 999, OnGUI overwrites this with MAX_HEALTH on every HUD pass,
    /// so the bar follows MAX_HEALTH directly.
    /// </summary>
    public float currentHealth;
   public GameObject playerRagdoll;
	
	//Reload Time
    public int timeReload;

/// <summary>
/// Copy of ScoreManipulation.gameScore taken in Start; each restart button writes it back, so
/// points from the abandoned attempt are dropped.
/// </summary>
public int scoreInPreviousLevel;

	/// <summary>
	/// Lets the mission-complete display ad load only once, even though OnGUI repeats that branch
	/// on every GUI event while the screen is up.
	/// </summary>
	public bool missionCompAds;
	
	    //Interstitial
    public HZInterstitialAd SHZInterstitialAd;
    
    public bool isDeathAds = true;
    //for controlers
    public GameObject joystick,touchpad,fireButton,level;
    
    
    // Use this for initialization
    void Start () {
	
	       // Static fields outlive a scene reload, so each one is reset here; otherwise a restart
	       // would reopen the pause, death or mission screen that triggered it.
	       missionCompAds=true;
		
        playerDeath = false;
        missionComplete = false;
        onDeath = false;
        isPause = false;
        score = 0;
        bestScore = PlayerPrefs.GetInt("bestScore");
		scoreInPreviousLevel=ScoreManipulation.gameScore;
        // Bar geometry follows screen height only; at SH 720 the casts give width 239, height 30,
        // x 43 and y 21.
        btnHealthWidth = (int)(SH * 0.332f);
        btnHealthHeight = (int)(SH * 0.043f);
        btnHealthX = (int)(SH * 0.06f);
        btnHealthY = (int)(SH * 0.03f);
        MAX_HEALTH = 1000;
        loadResources();
        currentHealth = MAX_HEALTH;
        isSnipper = false;
    }
    // Update is called once per frame
    void Update() {

        if (playerDeath)
        {
             // Runs once: the ragdoll shown here stops it on later frames, when Find no longer sees
             // the hidden archer, so DeathDialogueBox is queued once.
             if ( FireButton_L2.enableHorse && !playerRagdoll.activeSelf) { 
	           GameObject.Find("ArcherPlayer").SetActive(false);
               playerRagdoll.SetActive(true);
               // Invoke counts scaled time, so the game-over screen opens two game seconds after
               // the ragdoll appears.
               Invoke("DeathDialogueBox", 2.0f);
             }
        }
 
 print (MAX_HEALTH);
    }
    
    /// <summary>
    /// Reached only through Invoke by its name string, so renaming it means changing the string in
    /// Update as well.
    /// </summary>
    public void DeathDialogueBox() {
        onDeath = true;
    }

    //Load resources
    public void loadResources() {
        // Each texture is looked up by name under a Resources folder; texBG is replaced here even
        // if one was set in the Inspector.
        texResume = (Texture)Resources.Load("texResume", typeof(Texture));
        texRestart = (Texture)Resources.Load("texRestart", typeof(Texture));
        texMenu = (Texture)Resources.Load("texMenu", typeof(Texture));
        texBG = (Texture)Resources.Load("texBG", typeof(Texture));
        clockBG = (Texture)Resources.Load("clockBG", typeof(Texture));
        clockFG = (Texture)Resources.Load("clockFG", typeof(Texture));
    }

    void OnGUI() {
	
        // The skin is assigned in every OnGUI call so that its styles apply; the score font is a
        // fortieth of screen width, which is 32 at 1280 pixels.
        GUI.skin = guiSkin;
        guiSkin.customStyles[4].fontSize = Screen.width / 40;
		
		
		//Targeting
		if(!isSnipper && !playerDeath){
         // The crosshair sits at 45% of screen height on foot and moves up to 40% while
         // FireButton_L2.enableHorse is set.
         if(!FireButton_L2.enableHorse)  GUI.DrawTexture(new Rect(Screen.width*0.44f, Screen.height*0.45f, Screen.width * 0.055f,Screen.height*0.09f), targetPointer); 
						else if(FireButton_L2.enableHorse)  GUI.DrawTexture(new Rect(Screen.width*0.44f, Screen.height*0.4f, Screen.width * 0.055f,Screen.height*0.09f), targetPointer);
         }
         // The HUD is drawn only while none of onDeath, missionComplete or isPause is set.
         if (!onDeath && !missionComplete &&!isPause)
        {
           GUI.DrawTexture(new Rect(SW * 0.02f, SH * 0.08f, SH * 0.18f, SH * 0.18f), CoinTexture);
			GUI.Label(new Rect(SW * 0.12f, SH * 0.15f, SH * 0.2f, SH * 0.2f), "   " +ScoreManipulation.gameScore, guiSkin.customStyles[4]);
            GUI.DrawTexture(new Rect(Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f,Screen.width * 0.15f), FireTexture);
          
            float TimebarLocalWidth; 
        	// Bar width is health divided by the scale, times bar width, divided by 1.23; with
        	// health 1000 and width 239 that is 1000/1000*239/1.23, about 194 pixels.
        	if(MAX_HEALTH==999){
            TimebarLocalWidth = currentHealth / 100 * btnHealthWidth/1.23f;
            }
			else{
			 currentHealth=MAX_HEALTH;
            TimebarLocalWidth = currentHealth / 1000 * btnHealthWidth/1.23f;
			}
            GUI.DrawTexture(new Rect(SH * 0.101f, btnHealthY +btnHealthY*1.1f, TimebarLocalWidth,btnHealthHeight - btnHealthHeight*1.6f), clockFG);
            GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
            
            
            if (isSnipper) {
                // camera is the Camera on this GameObject; 10 degrees is the scope zoom and 60 is
                // the normal view.
                camera.fieldOfView = 10;
                GUI.DrawTexture(new Rect(0,0,SW,SH), snipper, ScaleMode.StretchToFill);
            }
            else
                camera.fieldOfView = 60;
                
                  // Drawn on every HUD pass, zoomed or not, so the same button also leaves the
                  // scope.
                  if (GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.48f, SH * 0.18f, SH * 0.18f), texSnipper, guiSkin.customStyles[0])) {
                // Time.time counts seconds since start, so the toggle stays locked until
                // timeReload seconds have passed.
                if (Time.time > timeReload){
                    isSnipper = !isSnipper;
                }
            }
			
			
            if (MAX_HEALTH > 0) { if (!isSnipper) {
				
				
                if (GUI.Button(new Rect(SW * 0.88f, SH * 0.035f, SH * 0.15f, SH * 0.15f), texPause, guiSkin.customStyles[0])) {
					// The click sound plays only when the SoundOn preference is the exact string
					// "True".
					if( PlayerPrefs.GetString("SoundOn")=="True"){
                		audio.PlayOneShot(buttonClick,2);}
                    isPause = true;
                    // With timeScale at 0, physics, Invoke and deltaTime movement stop, but OnGUI
                    // keeps running, so the overlay buttons still respond.
                    Time.timeScale = 0;
                    
                   // The ad SDK is started and an interstitial is requested on each press of
                   // pause.
                   Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
    //Shows an Interstitial Ad
    Chartboost.CBBinding.showInterstitial("Default");
             
                }  } }
        }
        if (MAX_HEALTH > 0) { if (isPause) {
			
			// On-screen controls are hidden while the overlay is up; only Resume turns them back
			// on, because the other buttons load a new scene.
			touchpad.SetActive(false);
         fireButton.SetActive(false);
            
			GUI.DrawTexture(new Rect(0,0,SW,SH),texBG, ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(Screen.width*0.27f,Screen.height*0.04f, Screen.width*0.48f,Screen.height*0.92f),pausetex,ScaleMode.StretchToFill);
	
	                
	                  
	    if(GUI.Button(new Rect(Screen.width*0.425f,Screen.height*0.35f,Screen.height*0.32f,Screen.height*0.1f),string.Empty, guiSkin.customStyles[3])){
			
			if( PlayerPrefs.GetString("SoundOn")=="True"){
                		audio.PlayOneShot(buttonClick,2);}
			isPause=false;
			
		touchpad.SetActive(true);
         fireButton.SetActive(true);
		 
		Time.timeScale=1;
		 
         }
         
	               
	    // Time.timeScale is global and survives LoadLevel, so it goes back to 1 first; otherwise
	    // the reloaded level would start frozen.
	    if(GUI.Button(new Rect(Screen.width*0.425f,Screen.height*0.52f,Screen.height*0.32f,Screen.height*0.1f),string.Empty, guiSkin.customStyles[14])){
		
		if( PlayerPrefs.GetString("SoundOn")=="True"){
                		audio.PlayOneShot(buttonClick,2);}
		Time.timeScale = 1;
		ScoreManipulation.gameScore=scoreInPreviousLevel;
		 
	  Application.LoadLevel(Application.loadedLevel);
		 
         }
         
	               
	    if(GUI.Button(new Rect(Screen.width*0.425f,Screen.height*0.69f,Screen.height*0.32f,Screen.height*0.1f),string.Empty, guiSkin.customStyles[2])){
	
	if( PlayerPrefs.GetString("SoundOn")=="True"){
                		audio.PlayOneShot(buttonClick,2);}
		 Time.timeScale = 1;
         print ("Menu Clicked");
		  Application.LoadLevel(0);
         }
			
		 	  
  }
            }

        if ( MAX_HEALTH > 0) {
            if (missionComplete) {
				
				// The level2Complete flag and the save repeat on every GUI event while this screen
				// shows.
				PlayerPrefs.SetString("level2Complete","True");
                PlayerPrefs.Save();
				
				
				  Time.timeScale = 0;
				
				        if(missionCompAds){
				       LeadboltAd.loadDisplayAd();
				       missionCompAds=false;
				        }
				
                        // Only a score above the stored best replaces it.
                        if (score > bestScore) {
                           bestScore = score;
                          PlayerPrefs.SetInt("bestScore",bestScore);
						 PlayerPrefs.Save();
                         }
						 
						 
						touchpad.SetActive(false);
                       fireButton.SetActive(false);
                       
          GUI.DrawTexture(new Rect(0,0,SW,SH),texBG, ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(Screen.width*0.27f,Screen.height*0.04f, Screen.width*0.48f,Screen.height*0.92f),missionCom,ScaleMode.StretchToFill);
	
	                
	                  
	    if(GUI.Button(new Rect(Screen.width*0.425f,Screen.height*0.35f,Screen.height*0.32f,Screen.height*0.1f),string.Empty, guiSkin.customStyles[14])){
		
		
		if( PlayerPrefs.GetString("SoundOn")=="True"){
                		audio.PlayOneShot(buttonClick,2);}
		    Application.LoadLevel(Application.loadedLevel);
		ScoreManipulation.gameScore=scoreInPreviousLevel;
		print ("Restart Clicked");
		Time.timeScale=1;
		 
         }
         
	               
	    if(GUI.Button(new Rect(Screen.width*0.425f,Screen.height*0.52f,Screen.height*0.32f,Screen.height*0.1f),string.Empty, guiSkin.customStyles[2])){
		
		
		if( PlayerPrefs.GetString("SoundOn")=="True"){
                		audio.PlayOneShot(buttonClick,2);}
		Time.timeScale = 1;
		 Application.LoadLevel(0);
		 print ("Menu Clicked");
         }
		 
		   if(GUI.Button(new Rect(Screen.width*0.425f,Screen.height*0.69f,Screen.height*0.32f,Screen.height*0.1f),string.Empty, guiSkin.customStyles[8])){
			 
			
			if( PlayerPrefs.GetString("SoundOn")=="True"){
                		audio.PlayOneShot(buttonClick,2);}
			 
			 Time.timeScale = 1;
             Application.LoadLevel(3);
         }

            }
        }

        // Unlike the other screens, the game-over screen does not depend on MAX_HEALTH being above
        // 0.
        if (onDeath) {
            Time.timeScale = 0;
            if (score > bestScore) {
                bestScore = score;
				PlayerPrefs.SetInt("bestScore",bestScore);
				PlayerPrefs.Save();
                
            }
            touchpad.SetActive(false);
            fireButton.SetActive(false);
            
            
            
            GUI.DrawTexture(new Rect(0,0,SW,SH),texBG, ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(Screen.width*0.27f,Screen.height*0.04f, Screen.width*0.48f,Screen.height*0.92f),gameOver,ScaleMode.StretchToFill);
	
	                
	                  
	    // Retry reloads the current scene with the score rolled back to its value at Start.
	    if(GUI.Button(new Rect(Screen.width*0.4255f,Screen.height*0.387f,Screen.height*0.32f,Screen.height*0.1f),string.Empty, guiSkin.customStyles[1])){
		
		
		
		if( PlayerPrefs.GetString("SoundOn")=="True"){
                		audio.PlayOneShot(buttonClick,2);}
		
		Application.LoadLevel(Application.loadedLevel);ScoreManipulation.gameScore=scoreInPreviousLevel;
					
		Time.timeScale=1;
		 
         }
         
	               
	    if(GUI.Button(new Rect(Screen.width*0.4255f,Screen.height*0.572f,Screen.height*0.32f,Screen.height*0.1f),string.Empty, guiSkin.customStyles[2])){
		
		
		if( PlayerPrefs.GetString("SoundOn")=="True"){
                		audio.PlayOneShot(buttonClick,2);}
		 Time.timeScale = 1;
		 Application.LoadLevel(0);
         }
		 
		 
		 // isDeathAds is an instance field that is set to true again when the scene reloads, so
		 // the interstitial shows once per attempt.
		 if(isDeathAds){
		     
		          HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
 
//Display an interstitial
 HZInterstitialAd.show(null);
    
    		isDeathAds=false;
		 }
		 
        }
    }
}
