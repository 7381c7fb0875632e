#pragma warning disable 1591

using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Load results come only through the two events, because LoadAd returns nothing.
    /// </summary>
    public interface IAdLoaderClient
    {
        // This event is raised when an ad loader fails to load an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // This event is raised when a custom native template ad is loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads an ad with the specified request.
        void LoadAd(AdRequest request);
    }
}
