namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Source for a read operation (e.g. reading achievements) from.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Read from the local cache. 
        /// This lets the caller work offline and don't consume data.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// Read from the network only.
        /// </summary>
        ReadNetworkOnly = 1
    }
}
