namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Visibility of an event. A client's ability to fetch and increment events depends on
    /// the event's visibility: a client is never allowed to increment a HIDDEN event, but they
    /// are allowed do to so if the event is REVEALED.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// The event is HIDDEN and is not meant to be shown in the game's UI. Clients can fetch 
        /// HIDDEN events, but cannot increment them.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// The event is REVEALED and is meant to be shown in the game's UI. Clients can fetch 
        /// and increment REVEALED events.
        /// </summary>
        Revealed = 2,
    }
}
