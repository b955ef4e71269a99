// Stand-in for the Google Mobile Ads plug-in's types that src/GoogleMobileAds names. Empty: ads are
// not rebuilt, and no script loads one.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
