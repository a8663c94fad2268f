namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Tells fetch calls whether cached data is allowed or the network is required.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// If connected to the network, use the network.  Otherwise, use the cache.
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>
        /// Only read from the network. Otherwise, fail the call if the network is
        /// not connected.
        /// </summary>
        ReadNetworkOnly,
    }
}
