/*
 * Static wrappers over Unity's Social API backed by Google Play Games: sign-in, reporting
 * achievement progress and leaderboard scores, and opening the default achievement and leaderboard
 * screens.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;

public class GPGSScript
{
    private static Action<bool> buyCallback;
    private static Action<bool> subscribeCallback;
    private static Action<bool> grantSubCallback;

    void Start()
    {
    }
    void Update()
    {
    }

    public static void AuthenticateUser()
    {
        Debug.Log("Authenticate User");
        // Authentication completes asynchronously; the result is only logged.
        Social.localUser.Authenticate(success => {

            Debug.Log("Authentication Result : " + success);
        }); 
    }

    public static void PostAchievementProgress(string achievementId, float progress)
    {
        // The report's success flag is discarded, as with score reporting below.
        Social.ReportProgress(achievementId, progress, success => { });
    }

    public static void PostScoreToLeaderboard(string leaderboardId, Int64 score)
    {
        Social.ReportScore(score, leaderboardId, success => { });
    }
    public static void ShowAchievementsDefaultUI()
    {
        // When not signed in, this starts sign-in instead and does not open the screen afterwards;
        // the player must ask again.
        if(CheckIfLoggedIn())
        {
            Social.ShowAchievementsUI();

        }
        else
        {
            AuthenticateUser();
        }
        
    }
    public static void ShowLeaderboardsDefaultUI()
    {
        if (CheckIfLoggedIn())
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            AuthenticateUser();
        }
    }

    public static void ShowSpecificLeaderboard(string id)
    {
    }

    public static void SignOutOfServices()
    {
        PlayGamesPlatform.Instance.SignOut();
    }

    public static bool CheckIfLoggedIn()
    {
        return Social.localUser.authenticated;
    }
}
