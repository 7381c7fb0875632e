#pragma warning disable 1591

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Takes the app id, not an ad unit id.
    /// </summary>
    public interface IMobileAdsClient
    {
        // Initializes the client with the specified app id.
        void Initialize(string appId);
    }
}
