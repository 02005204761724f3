/*
 * Loads a Leadbolt display ad when asked, and loads again whenever a module fails.
 */
using UnityEngine;

[System.Serializable]
public class LeadboltAd : MonoBehaviour {

	public void Start () {
	}
	
	public void Update () {
	
	}
	
	public void onModuleFailedEvent() {
		loadDisplayAd ();
	}
	
	public static void loadDisplayAd() {
		// The SDK must be initialised with a section before cache or load calls.
		AdController.initAdWithSectionId("YOUR_LEADBOLT_SECTION_ID", AdController.TYPE_DISPLAY);
		AdController.loadAdToCache();
		AdController.loadAd();
	}
}
