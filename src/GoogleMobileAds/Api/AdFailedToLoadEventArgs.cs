/*
 * Carries the text of an ad load failure to AdFailedToLoad handlers.
 */
namespace GoogleMobileAds.Api
{
	using System;

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}
}
