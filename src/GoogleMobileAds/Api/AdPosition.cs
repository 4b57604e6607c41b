/*
 * Banner placement on screen: top or bottom.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1
    }
}
