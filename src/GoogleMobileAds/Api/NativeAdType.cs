#pragma warning disable 1591

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the type of native ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// The only member, so its implicit value and the default are zero.
        /// </summary>
        CustomTemplate,
    }
}
