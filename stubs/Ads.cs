// Stand-ins for the ad SDKs (Chartboost, the display ad controller and the AdMob manager): each
// call prints one line naming itself; no ad is shown.
using System;

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation();
		public override string ToString() { return "Default"; }
	}

	public static class Chartboost {
		public static void cacheInterstitial(CBLocation location) { Console.WriteLine("Chartboost.cacheInterstitial(" + location + ")"); }
		public static void showInterstitial(CBLocation location) { Console.WriteLine("Chartboost.showInterstitial(" + location + ")"); }
	}
}

public static class AdController {
	public const int TYPE_DISPLAY = 0;
	public static void initAdWithSectionId(string sectionId, int type) { Console.WriteLine("AdController.initAdWithSectionId(" + sectionId + ")"); }
	public static void loadAd() { Console.WriteLine("AdController.loadAd()"); }
}

public static class Ads_Manager {
	public static void ADMOB_INT_REQUEST() { Console.WriteLine("Ads_Manager.ADMOB_INT_REQUEST()"); }
	public static void ShowInterstitial() { Console.WriteLine("Ads_Manager.ShowInterstitial()"); }
}
