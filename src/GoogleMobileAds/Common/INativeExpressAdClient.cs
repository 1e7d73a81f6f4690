using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Placement is fixed at creation, either by AdPosition or by x and y. LoadAd takes no ad unit
    /// id, so a create call comes first. Hide leaves the view for a later Show, unlike Destroy.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        // Occurs when an ad is received.
        event EventHandler<System.EventArgs> OnAdLoaded;

        // Occurs when an ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when an ad is opened.
        event EventHandler<System.EventArgs> OnAdOpening;

        // Occurs when an ad is closed.
        event EventHandler<System.EventArgs> OnAdClosed;

        // Occurs when the ad is about to cause the user to leave the application.
        event EventHandler<System.EventArgs> OnAdLeavingApplication;

        // Creates an instance of a native express Ad object with the given position.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates an instance of a native express Ad object with the given position.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        // Send ad request.
        void LoadAd(AdRequest request);

        // Shows an instance of the NativeExpressAdView.
        void ShowNativeExpressAdView();

        // Hides the NativeExpressAdView instance if there is one.
        void HideNativeExpressAdView();

        // Destroys an instance of the NativeExpressAdView.
        void DestroyNativeExpressAdView();
    }
}
