using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Events client used to retrieve and increment Events
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches the list of all events visible to the caller, without their definitions.
        /// </summary>
        /// <param name="source">Data source (e.g. local cache vs. network)</param>
        /// <param name="callback">
        /// Callback invoked when the operation completes; depending on the DataSource, the data
        /// comes from the local cache or from the network.
        /// </param>
        void FetchAllEvents(
            DataSource source,
            Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches the event definition.
        /// </summary>
        /// <param name="source">Data source (e.g. local cache vs. network)</param>
        /// <param name="eventId">The ID of the event.</param>
        /// <param name="callback">Callback invoked when the operation completes.</param>
        void FetchEvent(
            DataSource source,
            string eventId,
            Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the given event.
        /// </summary>
        /// <param name="eventId">The ID of the event to increment.</param>
        /// <param name="stepsToIncrement">Number of steps to increment the event by.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
