namespace GoogleMobileAds.Common
{
	using UnityEngine;
	using GoogleMobileAds.Api;

	// IGoogleMobileAdsBannerClient is an interface for talking to the
	// BannerClient class defined in GoogleMobileAds.h.
	// Swap this class out to change how the Unity plugin talks to the underlying
	// native layer.
	// Do not instantiate this class. Use GoogleMobileAds/Api/BannerView.cs.
	internal interface IGoogleMobileAdsBannerClient
	{
		/// <summary>
		/// Size and position are fixed when the view is created. AdMobeController passes
		/// SmartBanner at Top.
		/// </summary>
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

		/// <summary>
		/// Loading takes a built AdRequest; AdMobeController sends one with no options set.
		/// </summary>
		void LoadAd(AdRequest request);

		void ShowBannerView();

		void HideBannerView();

		void DestroyBannerView();
	}
}
