// Stand-in for the Google Mobile Ads SDK's API types that the ad client interfaces in src/ name.
// There is no ad service: plain types only.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
