using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Defines an interface to access `CustomNativeTemplateAd`.
    public interface ICustomNativeTemplateClient
    {
        // Returns the ad id.
        string GetTemplateId();

        // Returns image asset in byte array for the given assetName.
        byte[] GetImageByteArray(string key);

        // Returns the list of all asset names.
        List<string> GetAvailableAssetNames();

        // Returns text corresponding to given key or null incase no text is available.
        string GetText(string key);

        // Simulates click from custom native ad that can be passed back to google
        // mobile ads network. Click event is attributed to given assetName.
        void PerformClick(string assetName);

        // Records native custom ad impression.
        void RecordImpression();
    }
}
