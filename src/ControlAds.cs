using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class ControlAds : MonoBehaviour {

	// Ad unit ids, to be replaced with the ones from the AdMob console.
	public const string bannerId = "BANNER_AD_UNIT_ID";
	public const string interstitialId = "INTERSTITIAL_AD_UNIT_ID";

	private BannerView bannerView;
	private InterstitialAd interstitial;

	void Start () {
		// The banner is loaded now but shows only while the game is paused.
		bannerView = new BannerView (bannerId, AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd (new AdRequest.Builder ().Build ());
		bannerView.Hide ();

		interstitial = new InterstitialAd (interstitialId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void showBanner () {
		bannerView.Show ();
	}

	public void hideBanner () {
		bannerView.Hide ();
	}

	public void showInterstitialwithDelay () {
		StartCoroutine (ShowInterstitial ());
	}

	/// <summary>
	/// Leaves the explosion on screen for a moment before the interstitial covers it.
	/// </summary>
	IEnumerator ShowInterstitial () {
		yield return new WaitForSeconds (2);
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}
}
