/*
 * SmartBanner is the only size: one shared instance with no fields.
 */
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}
}
