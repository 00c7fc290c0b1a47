// Stand-in for the AdMob ads plug-in: shows no ad, prints and counts each interstitial asked for.
using System;

public class AdsManager {
	public static int interstitials;

	public static void ShowAdmobInterstitial() {
		interstitials++;
		Console.WriteLine("interstitial ad " + interstitials + " asked for (stand-in: none shown)");
	}
}
