// Stand-in for the Google Mobile Ads plugin: there is no ad service here. Banners and interstitials log
// what they are asked to do.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }

	public class BannerView
	{
		readonly string adUnitId;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { Debug.Log("[Ads] banner " + adUnitId + " loaded"); }

		public void Show() { Debug.Log("[Ads] banner " + adUnitId + " shown"); }

		public void Hide() { Debug.Log("[Ads] banner " + adUnitId + " hidden"); }
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			// Loading finishes at once here, so IsLoaded is true right after LoadAd. The plugin
			// loads over the network and reports loaded only later.
			loaded = true;
			Debug.Log("[Ads] interstitial " + adUnitId + " loaded");
		}

		public bool IsLoaded() => loaded;

		public void Show() { Debug.Log("[Ads] interstitial " + adUnitId + " shown"); }
	}
}
