/*
 * Stand-in for the ad plug-in's AdSize and AdRequest: plain types, so that the plug-in's
 * interfaces in src/GoogleMobileAds compile.
 */
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
