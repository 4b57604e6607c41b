// Stand-in for the ads SDK: the types that the client interfaces in src/GoogleMobileAds/Common
// name. Ads are not rebuilt, and no member of these is called.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
