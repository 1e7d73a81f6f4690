using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// The ad unit id is given only at creation and LoadAd takes none, so CreateInterstitialAd runs
    /// first; show only once IsLoaded returns true or OnAdLoaded fires.
    /// </summary>
    internal interface IInterstitialClient
    {
        // Occurs when an ad is received.
        event EventHandler<EventArgs> OnAdLoaded;

        // Occurs when an ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when an Intersitial ad is opened.
        event EventHandler<EventArgs> OnAdOpening;

        // Occurs when an Intersitial ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Occurs when the ad is about to cause the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Create an instance of the Interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Send ad request.
        void LoadAd(AdRequest request);

        // Shows an instance of the Intersitital ad.
        void ShowInterstitial();

        // Returns whether the Intersitital ad is loaded.
        bool IsLoaded();

        // Destroy an instance of the Intersitial ad.
        void DestroyInterstitial();
    }
}
