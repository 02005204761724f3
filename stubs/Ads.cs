// Stand-ins for the ad SDKs the game calls (interstitials from Chartboost and Heyzap, the
// display-ad SDK behind LeadboltAd): each call is printed as an `ad` event and nothing is shown.
using UnityEngine;

namespace Chartboost
{
	public class CBBinding
	{
		public static void init(string appId, string appSignature) => Host.Emit($"ad chartboost init {appId} {appSignature}");
		public static void showInterstitial(string location) => Host.Emit($"ad chartboost showInterstitial {location}");
	}
}

public class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static void start(string publisherId, int options) => Host.Emit($"ad heyzap start {publisherId} {options}");
}

public class HZInterstitialAd
{
	public static void show(string tag) => Host.Emit($"ad heyzap show {tag}".TrimEnd());
}

public class AdController
{
	public const int TYPE_DISPLAY = 1;
	public static void initAdWithSectionId(string sectionId, int adType) => Host.Emit($"ad display initAdWithSectionId {sectionId} {adType}");
	public static void loadAdToCache() => Host.Emit("ad display loadAdToCache");
	public static void loadAd() => Host.Emit("ad display loadAd");
}
