/*
 * Two visibility values numbered from 1, so the default zero matches neither.
 */
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Events
{
    public enum EventVisibility
    {
        Hidden = 1,
        Revealed = 2
    }
}
