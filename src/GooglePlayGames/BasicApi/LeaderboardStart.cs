namespace GooglePlayGames.BasicApi
{
    /// <summary>Enumeration of where the request is centered.</summary>
    public enum LeaderboardStart
    {
        /// <summary>Get the top scores from a leaderboard.</summary>
        TopScores = 1,

        /// <summary>Get the scores around a player.</summary>
        PlayerCentered = 2
    }
}
