using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Play Games events. Fetch calls are asynchronous and report back through the callback
    /// together with a ResponseStatus.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Asynchronously fetches all events for this player.
        /// </summary>
        /// <param name="source">Data source (cache or network).</param>
        /// <param name="callback">Callback.</param>
        void FetchAllEvents(DataSource source, System.Action
                <ResponseStatus, List<GooglePlayGames.BasicApi.Events.IEvent>> callback);

        /// <summary>
        /// Asynchronously fetches all events for this player.
        /// </summary>
        /// <param name="source">Data source (cache or network).</param>
        /// <param name="eventId">ID of the event to fetch.</param>
        /// <param name="callback">Callback.</param>
        void FetchEvent(DataSource source, string eventId,
            System.Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the specified event by the specified number of steps.
        /// </summary>
        /// <param name="eventId">ID of the event to increment.</param>
        /// <param name="stepsToIncrement">
        /// How many steps to increment the event by.
        /// </param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
