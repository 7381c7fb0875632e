using System;
using System.Collections.Generic;

#pragma warning disable 1591

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Asset keys come from GetAvailableAssetNames. Text assets go through GetText and images
    /// through GetImageByteArray.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        // Gets the ID of the custom native template used to generate this ad.
        string GetTemplateId();

        // Returns a Byte[] for the image corresponding to the specified key.
        Byte[] GetImageByteArray(string key);

        // Returns a list of keys for all assets this ad has.
        List<string> GetAvailableAssetNames();

        // Gets the asset corresponding to the supplied key if it is a string.
        string GetText(string key);

        // Programmatically performs a click when the developer has a custom
        // UI element they want to associate with the click behavior.
        void PerformClick(string assetName);

        // Records an impression.
        void RecordImpression();
    }
}
