/*
 * Creates a banner through a LocalAdClient, which reports back to this object as its IAdListener.
 * LoadAd forwards to that client. Of the listener calls, only a load failure reaches callers, as
 * the AdFailedToLoad event; every other report is dropped.
 */
namespace GoogleMobileAds.Api
{
	using System;
	using GoogleMobileAds.Common;

	public class BannerView : IAdListener
	{
		IGoogleMobileAdsBannerClient client;

		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			client = new LocalAdClient (this);
			client.CreateBannerView (adUnitId, adSize, position);
		}

		public void LoadAd (AdRequest request) {
			client.LoadAd (request);
		}

		void IAdListener.FireAdLoaded () {
		}

		void IAdListener.FireAdFailedToLoad (string message) {
			AdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = message });
		}

		void IAdListener.FireAdOpened () {
		}

		void IAdListener.FireAdClosing () {
		}

		void IAdListener.FireAdClosed () {
		}

		void IAdListener.FireAdLeftApplication () {
		}
	}
}
