using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary> Represents an ad loader for native advertisement formats. </summary>
    public interface IAdLoaderClient
    {
        /// <summary> Called when an ad fails to load. </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary> Called when a native ad is loaded. </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary> Loads an ad using the specified request. </summary>
        void LoadAd(AdRequest request);
    }
}
