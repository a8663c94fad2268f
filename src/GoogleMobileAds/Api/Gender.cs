namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Mediated network gender.
    /// </summary>
    public enum Gender : int
    {
        /// <summary>
        /// Values are 0, 1 and 2 by position, so reordering the members changes them.
        /// </summary>
        Unknown,
        Male,
        Female,
    }
}
