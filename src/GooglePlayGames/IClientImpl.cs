using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.OurUtils;
using UnityEngine;

namespace GooglePlayGames
{
    /// <summary>
    /// Different implementations of the Android-based
    /// IClientImpl would be used to support different levels of Google Play Games Service client
    /// (such as the v1 builds vs. the v2 builds).
    /// </summary>
    internal interface IClientImpl
    {
        /// <summary>Gets player stats using the specified callback.</summary>
        /// <param name="apiClientPtr">API client pointer.</param>
        /// <param name="callback">Callback.</param>
        void GetPlayerStats(System.IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

        /// <summary>Sets the gravity for popups.</summary>
        /// <param name="apiClient">API client.</param>
        /// <param name="gravity">Gravity.</param>
        void SetGravityForPopups(System.IntPtr apiClient, Gravity gravity);

        /// <summary>Creates the platform configuration.</summary>
        /// <param name="clientConfig">Client config.</param>
        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        /// <summary>Creates the token client.</summary>
        /// <param name="reset">If set to <c>true</c> reset.</param>
        TokenClient CreateTokenClient(bool reset);
    }
    /// <summary>A callback for reporting progress.</summary>
    internal delegate void ReportProgress(
        string id,
        double progress,
        Action<bool> callback);
}
