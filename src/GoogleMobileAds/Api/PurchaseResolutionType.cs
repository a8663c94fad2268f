namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Resolution type for an in-app purchase.
    /// </summary>
    public enum PurchaseResolutionType : int
    {
        /// <summary>
        /// A failure occured trying to purchase.
        /// </summary>
        Failure,

        /// <summary>
        /// In-app purchase was sucessfully successful.
        /// </summary>
        Success,

        /// <summary>
        /// The purchase was cancelled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// An invalid product was used.
        /// </summary>
        InvalidProduct,
    }
}
