/*
 * Seven screen anchors for placing an ad view, with explicit values 0 to 6.
 */
#pragma warning disable 1591

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6,
    }
}
