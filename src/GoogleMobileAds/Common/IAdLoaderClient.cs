using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// LoadAd returns nothing; outcomes arrive through the two events, so subscribe before calling
    /// it.
    /// </summary>
    internal interface IAdLoaderClient
    {
        // Occurs when a Native ad has failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when a Native custom template ad is received.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Send ad request.
        void LoadAd(AdRequest request);
    }
}
