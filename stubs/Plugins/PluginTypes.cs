// Stand-in for the outside Play Games plugin types that src/GooglePlayGames and src/Com name but nothing calls: empty declarations.
namespace GooglePlayGames.BasicApi
{
    public class PlayerStats { }
    public class CommonStatusCodes { }
    public class PlayGamesClientConfiguration { }
    public class ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}

namespace GooglePlayGames.OurUtils
{
    public class TokenClient { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
    public class PendingResult<R> { }
    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats { }
    public class Stats_LoadPlayerStatsResultObject { }
}
