namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Explicit values run Daily 1, Weekly 2, AllTime 3, unlike the declaration order.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Display scores for the last 24 hours.
        /// </summary>
        Daily = 1,

        /// <summary>
        /// Display scores for any time - since the account was created.
        /// </summary>
        AllTime = 3,

        /// <summary>
        /// Display scores for the last 7 days.
        /// </summary>
        Weekly = 2,
    };
}
