/*
 * Starts Heyzap ads with no options and shows an interstitial once at start.
 */
using UnityEngine;

[System.Serializable]
public class HeyZap : MonoBehaviour {

	public void Start () {

		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		// An empty tag shows the default interstitial placement.
		HZInterstitialAd.show(string.Empty);
	}

	public void Update () {
	
	}
}
