using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// ReadCacheOrNetwork is 0, so it is what an unset DataSource means.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Loads from cached data if fresh, otherwise attempts to
        /// load new data from the network and falls back to cache if
        /// the network fails.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        ///  Only reads from the network never checking the local cache.
        /// </summary>
        ReadNetworkOnly = 1
    }
}
