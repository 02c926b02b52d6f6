/*
 * Wraps a LocalAdClient that calls back through IAdListener. LoadAd and Show forward to the
 * client, and IsLoaded asks it. The client's load, failure and close reports surface as AdLoaded,
 * AdFailedToLoad and AdClosed, while opened, closing and left-application reports are dropped.
 */
namespace GoogleMobileAds.Api
{
	using System;
	using GoogleMobileAds.Common;

	public class InterstitialAd : IAdListener
	{
		IGoogleMobileAdsInterstitialClient client;

		public event EventHandler AdLoaded;
		public event EventHandler AdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public InterstitialAd (string adUnitId) {
			client = new LocalAdClient (this);
			client.CreateInterstitialAd (adUnitId);
		}

		public void LoadAd (AdRequest request) {
			client.LoadAd (request);
		}

		public bool IsLoaded () {
			return client.IsLoaded ();
		}

		/// <summary>
		/// With LocalAdClient, showing clears the loaded flag, so IsLoaded stays false until
		/// another LoadAd has been answered.
		/// </summary>
		public void Show () {
			client.ShowInterstitial ();
		}

		void IAdListener.FireAdLoaded () {
			AdLoaded?.Invoke (this, EventArgs.Empty);
		}

		void IAdListener.FireAdFailedToLoad (string message) {
			AdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = message });
		}

		void IAdListener.FireAdOpened () {
		}

		void IAdListener.FireAdClosing () {
		}

		void IAdListener.FireAdClosed () {
			AdClosed?.Invoke (this, EventArgs.Empty);
		}

		void IAdListener.FireAdLeftApplication () {
		}
	}
}
