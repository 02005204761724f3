/*
 * Starts the Chartboost SDK and shows an interstitial on start, and again each time Escape is
 * released.
 */
using UnityEngine;
 
[System.Serializable]
public class ChartBoost : MonoBehaviour {
     
    public void Start () {
         
        Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
		Chartboost.CBBinding.showInterstitial("Default");
    }
     
    public void Update () {

		if(Input.GetKeyUp(KeyCode.Escape))
		{
       // Fires on release, not hold, so one press shows one interstitial.
       Chartboost.CBBinding.showInterstitial("Default");
		}
		
    }
 
}
