namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Handles default in-app purchases. IsValidPurchase decides whether a SKU may be processed,
    /// and ProcessCompletedInAppPurchase receives the finished purchase. AndroidPublicKey supplies
    /// the key used on Android.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Called by the Google Mobile Ads Unity Plugin when an in-app purchase event is
        /// received.
        /// </summary>
        /// <param name="result">The <see cref="IInAppPurchaseResult">IInAppPurchaseResult</returns></param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Checks if the purchase is valid.
        /// </summary>
        /// <param name="sku">Stock Keeping Unit.</param>
        /// <returns>True if the purchase can be processed.</returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the Android public key.
        /// </summary>
        /// <value>The Android public key.</value>
        string AndroidPublicKey { get; }
    }
}
