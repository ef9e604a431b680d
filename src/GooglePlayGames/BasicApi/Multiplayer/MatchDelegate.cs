/*
 * Callback type receiving a turn-based match and a flag on whether to launch it automatically.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public delegate void MatchDelegate(TurnBasedMatch match,
        bool shouldAutoLaunch);
}
