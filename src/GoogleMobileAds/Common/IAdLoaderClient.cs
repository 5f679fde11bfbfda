using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        /// <summary>
        /// LoadAd returns void, so load success or failure arrives only through these events.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Sends UnifiedNativeAdRequest to admob to load specifc native template with
        // supported native format.
        void LoadAd(AdRequest request);
    }
}
