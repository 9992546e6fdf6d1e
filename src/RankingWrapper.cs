/*
 * Static helpers around Google Play Games and Unity's Social API. Init configures and activates
 * the platform with saved games and debug logging, then tries to sign in. The other calls check
 * sign-in, show the leaderboard UI or report a score to the one leaderboard id.
 */
using System;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.BasicApi.SavedGame;

public class RankingWrapper : MonoBehaviour
{
    #region LEADERBOARD_ID
    static string leaderboardId = "YOUR_LEADERBOARD_ID";
    static Action<bool> fx;
    static Action<bool> fy;
    static Action<bool> fz;

    #endregion
    public static void Init()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .EnableSavedGames()
            .Build();

        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
        PlayGamesPlatform.DebugLogEnabled = true;


        MakeLogin();
    }

    public static void MakeLogin()
    {
        if (!IsLogged())
        {
            Social.localUser.Authenticate((bool success) =>
            {
                UnityEngine.Debug.Log("Login: " + success);
            });
        }
    }

    public static bool IsLogged()
    {
        return Social.localUser.authenticated;
    }

    public static void ShowRanking()
    {
        // Authenticates first, then opens the leaderboard in the callback whether or not sign-in
        // succeeded.
        Social.localUser.Authenticate((bool success) =>
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardId);
        });
    }

    public static void SendRecord(int jumps)
    {
        // Without sign-in the score is dropped; nothing holds it for later.
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(jumps, leaderboardId, (bool success) =>
            {
                UnityEngine.Debug.Log("Sended score: " + success);
            });
        }
    }
}
