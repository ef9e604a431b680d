// Stand-in for the Google Play Games plugin types that src/GooglePlayGames names and nothing
// calls: bare declarations only.
namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus { }

    public interface OnStateLoadedListener { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }

    public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public class EndpointDetails { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public class SavedGameMetadataUpdate { }
}
