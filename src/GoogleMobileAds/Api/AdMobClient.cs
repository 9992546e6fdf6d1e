/*
 * Declares a gender enum and the AdPosition enum that CreateBannerView takes to place a banner.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female,
    }

    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}  // namespace GoogleMobileAds.Api
