/*
 * Three initialization outcomes with implicit values 0 to 2, so Success is the default.
 */
namespace GooglePlayGames.BasicApi.Nearby
{
    public enum InitializationStatus
    {
        Success, VersionUpdateRequired, InternalError
    }
}
