namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Values are explicit and not in declaration order: TopScores is 1.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// In a player-centered view, display the scores around the player.
        /// </summary>
        PlayerCentered = 2,

        /// <summary>
        /// Display the leaderboard in top-scores view (the scores at the top of the
        /// leaderboard).
        /// </summary>
        TopScores = 1,
    };
}
