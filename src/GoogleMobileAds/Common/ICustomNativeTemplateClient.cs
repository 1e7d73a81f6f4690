using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Assets are looked up by string key, so a misspelled name yields null rather than an error;
    /// list the names first when unsure.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        // Returns the template id of the custom native template ad.
        string GetTemplateId();

        // Returns image byte array for the asset with the given name, if it exists. If
        // there is no asset of the given name, returns null.
        byte[] GetImageByteArray(string key);

        // Returns a list of available string asset names.
        List<string> GetAvailableAssetNames();

        // Returns a text asset with the given name, if it exists. If there is no asset of the given
        // name, returns null.
        string GetText(string key);

        // When called, the click action configured will be invoked. This method takes an asset
        // name, which is one of the strings in the List<string> returned by GetAvailableAssetNames.
        void PerformClick(string assetName);

        // Call this method to notify that a user impression has occured.
        void RecordImpression();
    }
}
