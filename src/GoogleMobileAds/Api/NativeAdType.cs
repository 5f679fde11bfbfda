namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Only one value exists, so every NativeAdType is CustomTemplate.
    /// </summary>
    public enum NativeAdType
    {
        CustomTemplate, // Custom Native templates.
    }
}
