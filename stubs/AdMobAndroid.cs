// Stand-in for the AdMob Android plug-in (an ad service, not rebuilt): it prints each banner it creates,
// when the banner goes and when an interstitial is shown; an interstitial is ready once requested, until it is shown.
using System;

public enum AdMobAndroidAd { smartBanner }

public enum AdMobAdPlacement { BottomCenter }

public static class AdMobAndroid {
	internal static bool banner, ready;

	public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) {
		Console.WriteLine("ad: banner shown");
		banner = true;
	}

	public static void destroyBanner() {
		if (banner)
			Console.WriteLine("ad: banner removed");
		banner = false;
	}

	public static void requestInterstital(string adUnitId) {
		ready = true;
	}

	public static bool isInterstitalReady() {
		return ready;
	}

	public static void displayInterstital() {
		if (ready)
			Console.WriteLine("ad: interstitial shown");
		ready = false;
	}
}
