namespace GoogleMobileAds.Common
{
	using UnityEngine;
	using GoogleMobileAds.Api;

	// IGoogleMobileAdsInterstitialClient is an interface for talking to the
	// InterstitialClient class defined in GoogleMobileAds.h.
	// Swap this class out to change how the Unity plugin talks to the underlying
	// native layer.
	// Do not instantiate this class. Use GoogleMobileAds/Api/InterstitialAd.cs.
	internal interface IGoogleMobileAdsInterstitialClient
	{
		void CreateInterstitialAd(string adUnitId);

		void LoadAd(AdRequest request);

		/// <summary>
		/// AdMobeController checks readiness through InterstitialAd.IsLoaded before calling Show.
		/// </summary>
		bool IsLoaded();

		/// <summary>
		/// Shows the loaded ad. A new load is needed before the next show.
		/// </summary>
		void ShowInterstitial();

		void DestroyInterstitial();
	}
}
