namespace GooglePlayGames.BasicApi
{
    /// <summary>Enumeration of possible time spans.</summary>
    public enum LeaderboardTimeSpan
    {

        /// <summary>Daily time span.</summary>
        Daily = 1,

        /// <summary>Weekly time span.</summary>
        Weekly = 2,

        /// <summary>All time time span.</summary>
        AllTime = 3
    }
}
