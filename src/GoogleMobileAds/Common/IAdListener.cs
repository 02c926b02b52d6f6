namespace GoogleMobileAds.Common
{
	// IAdListener contains callbacks corresponding to GADAdDelegate and
	// GADBannerDelegate defined in GoogleMobileAds.h.
	// Do not instantiate this class. This class is an interface between C# and the
	// underlying native layer. Documentation will be provided in
	// GoogleMobileAds/Api/BannerView.cs.
	internal interface IAdListener
	{
		void FireAdLoaded();

		/// <summary>
		/// Only the failure callback carries data, a plain message string. The others take nothing.
		/// </summary>
		void FireAdFailedToLoad(string message);

		void FireAdOpened();

		void FireAdClosing();

		void FireAdClosed();

		void FireAdLeftApplication();
	}
}
