namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// No member is 0, so default(EventVisibility) is not a named member.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Event is hidden from the UI.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// Event is displayed in the UI.
        /// </summary>
        Revealed = 2,
    }
}
