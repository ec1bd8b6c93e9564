using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Cross platform interface for the GoogleMobileAds apis.
    interface IGoogleMobileAdsBannerClient
    {

        // Create a new BannerView instance with the provided parameters
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Load an ad with the provided AdRequest.
        void LoadAd(AdRequest request);

        // Show the banner created by CreateBannerView.
        void ShowBannerView();

        // Hide the banner created by CreateBannerView.
        void HideBannerView();

        // Destroy the banner created by CreateBannerView.
        void DestroyBannerView();
    }

    /// <summary>
    /// Unlike the banner client, only this client takes in-app purchase parameters and can report
    /// whether its ad is loaded.
    /// </summary>
    interface IGoogleMobileAdsInterstitialClient
    {
        // Create a new InterstitialAd with the provided adUnitID.
        void CreateInterstitialAd(string adUnitId);

        // Load an ad with the provided AdRequest.
        void LoadAd(AdRequest request);

        // Check if the interstitial loaded an ad and can be displayed.
        bool IsLoaded();

        // Attempt to show the loaded ad.
        void ShowInterstitial();

        // Destroy the loaded interstitial ad.
        void DestroyInterstitial();

        // In-App purchase params
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }

    // The type of interstitial listener message.
    interface IAdListener {
        /// <summary>
        /// Only the failure event carries data, a message string, and the other events take no
        /// arguments.
        /// </summary>
        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();
    }

    /// <summary>
    /// This mirrors the two methods of IInAppPurchaseHandler with a Fire prefix, but without the
    /// public key property.
    /// </summary>
    interface IInAppPurchaseListener {
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool FireIsValidPurchase(string sku);
    }
}
