using System;
using UnityEngine;

namespace GooglePlayGames
{
    namespace BasicApi
    {
        /// <summary>
        /// Chooses where data is read from. The default mode may return cached results.
        /// </summary>
        public enum DataSource
        {
            ReadCacheOrNetwork,     // the default mode
            ReadNetworkOnly,        // never look in the cache
        }

        /// <summary>
        /// The values match Android's Gravity constants, so they can be combined bitwise. Example:
        /// TOP | CENTER_HORIZONTAL = 0x31 anchors to the top centre.
        /// </summary>
        public enum Gravity
        {
            /// <summary>
            /// Specify that the element should be anchored to the top of the popup rectangle.
            /// </summary>
            TOP = 0x30,

            /// <summary>
            /// Specify that the element should be anchored to the bottom of the popup rectangle.
            /// </summary>
            BOTTOM = 0x50,

            /// <summary>
            /// Indicates that the element should be anchored to the left of the popup rectangle.
            /// </summary>
            LEFT = 0x3,

            /// <summary>
            /// Indicates that the element should be anchored to the right of the popup rectangle.
            /// </summary>
            RIGHT = 0x5,

            /// <summary>
            /// Specify that the element should be anchored to the center of the horizontal axis.
            /// </summary>
            CENTER_HORIZONTAL = 0x1,
        }
    }
    /// <summary>
    /// The platform layer behind popups, configuration, tokens and player stats. Each native call
    /// takes the API client pointer as its first argument.
    /// </summary>
    internal interface IClientImpl
    {
        void SetGravityForPopups(System.IntPtr apiClient, GooglePlayGames.BasicApi.Gravity gravity);

        Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(BasicApi.PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);

        void GetPlayerStats(System.IntPtr apiClientPtr, Action<BasicApi.CommonStatusCodes, BasicApi.PlayerStats> callback);

    }

    /// <summary>
    /// Flags such as SetRequestEmail and SetRequestIdToken are set first; NeedsToRun and
    /// FetchTokens then carry the request out. Results come back through the getters and callbacks.
    /// </summary>
    internal interface TokenClient
    {
        String GetEmail();

        string GetAuthCode();

        string GetIdToken();

        void GetAnotherServerAuthCode(bool reAuthenticateIfNeeded,
            Action<string> callback);

        void Signout();

        void SetRequestAuthCode(bool flag, bool forceRefresh);

        void SetRequestEmail(bool flag);

        void SetRequestIdToken(bool flag);

        void SetWebClientId(string webClientId);

        void SetAccountName(string accountName);

        void AddOauthScopes(string[] scopes);

        void SetHidePopups(bool flag);

        bool NeedsToRun();

        void FetchTokens(Action<int> callback);
    }
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Every API result exposes its Status, which callers check before reading the payload.
    /// </summary>
    public interface Result
    {
        Com.Google.Android.Gms.Common.Api.Status getStatus();
    }
    public interface ResultCallback<R> where R : Com.Google.Android.Gms.Common.Api.Result
    {
        void onResult(R arg_Result_1);
    }
}
namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// Mirrors the Android player stats object. Each getter keeps the Java method name.
    /// </summary>
    public interface PlayerStats
    {
        float getAverageSessionLength();

        float getChurnProbability();

        int getDaysSinceLastPlayed();

        int getNumberOfPurchases();

        int getNumberOfSessions();

        float getSessionPercentile();

        float getSpendPercentile();

        float getSpendProbability();

        float getHighSpenderProbability();

        float getTotalSpendNext28Days();
    }
    public interface Stats
    {
        Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }
    /// <summary>
    /// Extends Result, so getStatus is available before getPlayerStats is read.
    /// </summary>
    public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
    {
        Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();
    }

    
}

/// <summary>
/// These ids are passed to Google Play Games. GameManager picks an achievement by money range, so
/// each id must match the one registered for the game.
/// </summary>
public static class GPGSIds
{
    public const string achievement_6000 = "YOUR_ACHIEVEMENT_6000_ID";
    public const string achievement_woow_one_milion = "YOUR_ACHIEVEMENT_ONE_MILLION_ID";
    public const string achievement_7000 = "YOUR_ACHIEVEMENT_7000_ID";
    public const string leaderboard_money = "YOUR_LEADERBOARD_MONEY_ID";
    public const string achievement_8000 = "YOUR_ACHIEVEMENT_8000_ID";
    public const string achievement_5000 = "YOUR_ACHIEVEMENT_5000_ID";
}

/// <summary>
/// Signs the player in to Google Play Games on Start, and reports money and achievements to it
/// through Unity's Social API.
/// </summary>
public class PlayGamesScript : MonoBehaviour
{
    void Start()
    {
        Social.localUser.Authenticate(success => { });
    }

    public static void AddScoreToLeaderboard(string leaderboardId, long score)
    {
        Social.ReportScore(score, leaderboardId, success => { });
    }

    public static void UnlockAchievement(string id)
    {
        Social.ReportProgress(id, 100, success => { });
    }

    public static void ShowAchievementsUI()
    {
        Social.ShowAchievementsUI();
    }

    public static void ShowLeaderboardsUI()
    {
        Social.ShowLeaderboardUI();
    }
}
