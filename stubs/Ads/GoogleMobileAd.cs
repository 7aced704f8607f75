// Stand-in for the AdMob plug-in (GoogleMobileAd, GoogleMobileAdBanner): no ads are fetched; a
// loaded interstitial "shows and closes" at once, and the count of shown ones is kept.
public class GoogleMobileAdBanner {
}

public static class GoogleMobileAd {
	public static bool InterstitialLoaded;
	public static int InterstitialsShown;

	public static void Init () { }

	public static void LoadInterstitialAd () { InterstitialLoaded = true; }

	public static void ShowInterstitialAd () {
		if (!InterstitialLoaded) return;
		InterstitialLoaded = false;
		InterstitialsShown++;
	}
}
