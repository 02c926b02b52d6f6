/*
 * Lists gender values, with Unknown as the first and default member.
 */
namespace GoogleMobileAds.Api
{
	using UnityEngine;
	using GoogleMobileAds.Common;

	public enum Gender {
		Unknown,
		Male,
		Female
	}
}
