// Stand-in for the Google Mobile Ads plug-in's AdSize and AdRequest; ads are not rebuilt here.
namespace GoogleMobileAds.Api
{
	public class AdSize { }

	public class AdRequest { }
}
