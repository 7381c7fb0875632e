#pragma warning disable 1591

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender enum.
    /// </summary>
    public enum Gender
    { 
        /// <summary>
        /// Unknown is 0, so an unset or default Gender means Unknown.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
