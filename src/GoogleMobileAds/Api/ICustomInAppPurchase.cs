namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Clients can implement this interface for custom in-app purchase processing.
    ///
    /// This interface and related classes are deprecated. Please use the methods
    /// available in MobileAdsEventHandler to handle in-app purchase events.
    /// For more details, look the in-app purchase ad documentation.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product ID.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Records the purchase in the game and lets the Google Mobile Ads SDK know.
        /// </summary>
        /// <param name="resolution">The <see cref="PurchaseResolutionType"/></param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
