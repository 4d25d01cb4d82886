/*
 * Declares the Play Games result contracts. Result exposes a Status, and
 * Stats_LoadPlayerStatsResult adds the loaded PlayerStats. ResultCallback receives a Result
 * subtype, and Stats.loadPlayerStats returns a PendingResult for a given API client.
 */
using Com.Google.Android.Gms.Common.Api;
namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result
    {
        Status getStatus();
    }
}
namespace Com.Google.Android.Gms.Games.Stats
{
public interface Stats_LoadPlayerStatsResult : Result
{
    PlayerStats getPlayerStats();
}
}
namespace Com.Google.Android.Gms.Common.Api
{
    public interface ResultCallback<R> where R : Result
    {
        void onResult(R result);
    }
}
namespace Com.Google.Android.Gms.Games.Stats
{
public interface Stats
{

    PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient apiClient, bool forceReload);
}
}
