// Stands in for the native ad layer and the ad network, an ad service that isn't rebuilt: ads
// load by the end of the frame while this machine has a network, and an interstitial is closed
// as soon as shown.
namespace GoogleMobileAds.Common
{
	using System;
	using UnityEngine;
	using GoogleMobileAds.Api;

	internal class LocalAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		IAdListener listener;
		AdPosition? bannerPosition;
		bool loaded;

		public LocalAdClient (IAdListener listener) {
			this.listener = listener;
		}

		public void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position) {
			bannerPosition = position;
		}

		public void CreateInterstitialAd (string adUnitId) {
		}

		public void LoadAd (AdRequest request) {
			Player.later += () => {
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					listener.FireAdFailedToLoad ("no network");
					return;
				}
				loaded = true;
				if (bannerPosition != null)
					Console.WriteLine ("Banner shown at " + bannerPosition);
				listener.FireAdLoaded ();
			};
		}

		public bool IsLoaded () => loaded;

		public void ShowInterstitial () {
			loaded = false;
			Console.WriteLine ("Interstitial shown");
			listener.FireAdOpened ();
			listener.FireAdClosed ();
		}

		public void ShowBannerView () {
		}

		public void HideBannerView () {
		}

		public void DestroyBannerView () {
		}

		public void DestroyInterstitial () {
		}
	}
}
