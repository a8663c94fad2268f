namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Values are explicit and start at 1, so no member is 0.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Leaderboard collection representing the set of leaderboards available
        /// to the public.
        /// </summary>
        Public = 1,

        /// <summary>
        /// Leaderboard collection representing the set of leaderboards available
        /// to the social circle (only).
        /// </summary>
        Social = 2,
    }
}
