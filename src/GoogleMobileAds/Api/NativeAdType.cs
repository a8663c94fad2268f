namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The Native Express ad format type to be requested.
    /// </summary>
    public enum NativeAdType : int
    {
        /// <summary>
        /// A Google template ad.
        /// </summary>
        CustomTemplate,
    }
}
