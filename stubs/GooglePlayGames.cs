// Stand-in for the Google Play Games plugin types that src/GooglePlayGames/PlayGamesScript.cs names:
// empty declarations, since nothing calls their members.
namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration { }

    public enum CommonStatusCodes { }

    public class PlayerStats { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }

    public class PendingResult<R> { }

    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
}
