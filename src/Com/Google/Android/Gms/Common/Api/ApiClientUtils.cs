using Com.Google.Android.Gms.Common.Api;
using System;
namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Every result type used with ResultCallback must implement this, as the constraint on R
    /// enforces.
    /// </summary>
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
        void onResult(R arg_Result_1);
    }
}
namespace Com.Google.Android.Gms.Games.Stats
{
public interface Stats
{

    /// <summary>
    /// Boolean here is System.Boolean, the same type as bool.
    /// </summary>
    PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, Boolean arg_bool_2);
}
}
