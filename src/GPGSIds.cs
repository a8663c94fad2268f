/// <summary>
/// Holds string constants naming Play Games leaderboards and achievements. The nine leaderboards
/// and nine of the fourteen achievements each cover one board size (10, 12 or 15) paired with one
/// difficulty (simple, middle or hard). The other achievements are for game-over counts and minutes
/// played. Because the members are const, each value is compiled into the code that uses it, so
/// changing one means rebuilding every assembly that refers to it.
/// </summary>
public static class GPGSIds
{
    /// <summary>
    /// The entries are in no particular order, so look them up by name. Each size and difficulty
    /// pair appears once as a leaderboard and once as an achievement.
    /// </summary>
    public const string leaderboard_10_x_10_simple = "LEADERBOARD_ID_10_X_10_SIMPLE";
    public const string achievement_12_x_12_middle = "ACHIEVEMENT_ID_12_X_12_MIDDLE";
    public const string achievement_15_x_15_simple = "ACHIEVEMENT_ID_15_X_15_SIMPLE";
    public const string leaderboard_15_x_15_middle = "LEADERBOARD_ID_15_X_15_MIDDLE";
    public const string achievement_5_game_overs = "ACHIEVEMENT_ID_5_GAME_OVERS";
    public const string achievement_12_x_12_simple = "ACHIEVEMENT_ID_12_X_12_SIMPLE";
    public const string leaderboard_12_x_12_middle = "LEADERBOARD_ID_12_X_12_MIDDLE";
    public const string achievement_15_x_15_hard = "ACHIEVEMENT_ID_15_X_15_HARD";
    public const string achievement_30_minutes_playtime = "ACHIEVEMENT_ID_30_MINUTES_PLAYTIME";
    public const string leaderboard_10_x_10_hard = "LEADERBOARD_ID_10_X_10_HARD";
    public const string achievement_12_x_12_hard = "ACHIEVEMENT_ID_12_X_12_HARD";
    public const string achievement_10_x_10_hard = "ACHIEVEMENT_ID_10_X_10_HARD";
    public const string achievement_10_minutes_playtime = "ACHIEVEMENT_ID_10_MINUTES_PLAYTIME";
    public const string leaderboard_12_x_12_simple = "LEADERBOARD_ID_12_X_12_SIMPLE";
    public const string achievement_10_x_10_middle = "ACHIEVEMENT_ID_10_X_10_MIDDLE";
    public const string leaderboard_15_x_15_hard = "LEADERBOARD_ID_15_X_15_HARD";
    public const string leaderboard_15_x_15_simple = "LEADERBOARD_ID_15_X_15_SIMPLE";
    public const string achievement_15_game_overs = "ACHIEVEMENT_ID_15_GAME_OVERS";
    public const string achievement_10_x_10_simple = "ACHIEVEMENT_ID_10_X_10_SIMPLE";
    public const string achievement_60_minutes_playtime = "ACHIEVEMENT_ID_60_MINUTES_PLAYTIME";
    public const string leaderboard_12_x_12_hard = "LEADERBOARD_ID_12_X_12_HARD";
    public const string leaderboard_10_x_10_middle = "LEADERBOARD_ID_10_X_10_MIDDLE";
    public const string achievement_15_x_15_middle = "ACHIEVEMENT_ID_15_X_15_MIDDLE";
}
