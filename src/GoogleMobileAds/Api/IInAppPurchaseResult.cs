namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Deprecated.  See
    /// <a href="https://developers.google.com/mobile-ads-sdk/docs/dfp/unity/in-app-purchase">
    /// In-App Purchase Ads</a> for current usage.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Returns the product ID.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Finishes the purchase.
        /// </summary>
        void FinishPurchase();
    }
}
