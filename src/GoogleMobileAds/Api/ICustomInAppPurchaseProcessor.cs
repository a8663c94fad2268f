namespace GoogleMobileAds.Api
{
    /// <summary>
    /// ICustomInAppPurchaseProcessor implementations process an in-app purchase -
    /// they let users buy in-game currency or items with real money. In-app
    /// purchase processors can process publisher-managed, or default in-app
    /// purchases. When an in-app purchase processor is invoked, a game
    /// can handle an in-app purchase request.
    ///
    /// As a security measure, in-app purchase processors need to call
    /// RecordResolution once an in-app purchase is handled (successfully
    /// or not).
    ///
    /// This interface is deprecated. Please use the methods available in
    /// MobileAdsEventHandler to handle in-app purchase events.
    /// For more details, look the in-app purchase ad documentation.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Process the in-app purchase in a custom fashion.
        /// </summary>
        /// <param name="purchase">CustomInAppPurchase object describing the product.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
