/*
 * Names the screen spots where an ad view can be placed.
 */
namespace GoogleMobileAds.Api
{
	using UnityEngine;
	using GoogleMobileAds.Common;

	public enum AdPosition {
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
	}
}
