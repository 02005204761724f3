/*
 * Shows one interstitial ad through an Android Java plugin: Awake creates the plugin and starts a
 * load, and Update polls each frame until the ad is ready, then displays it.
 */
using UnityEngine;

[System.Serializable]
public class AdmobInterstitial : MonoBehaviour {
	
	private static AdmobInterstitial s_Controller;
	/// <summary>
	/// Shared by every instance; each Awake replaces it with a new plugin object.
	/// </summary>
	private static AndroidJavaObject jo;
	
	static int iTime;
	
	public static string InterUnit_Id = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	
	public  bool bol_= true;
	
	public void Awake () {
		s_Controller = this;
		jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
		jo.Call("playintads", InterUnit_Id);
	}
	
	public void Update () {
		// The plugin is asked every frame, even after bol_ has gone false.
		if(jo.Call <bool> ("isInterstitialLoaded")&& bol_){
			// Clearing the flag first keeps the ad from being displayed again on later frames.
			bol_ = false;
			jo.Call("displayInterstitial");
		}
	}

}
