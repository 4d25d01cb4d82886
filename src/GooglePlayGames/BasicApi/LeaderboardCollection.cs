namespace GooglePlayGames.BasicApi
{
    /// <summary>Enumeration of possible leaderboard collections.</summary>
    public enum LeaderboardCollection
    {       
        /// <summary>All time collection.</summary>
        Public = 1,

        /// <summary>Social collection.</summary>
        Social = 2
    }
}
