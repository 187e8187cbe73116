/*
 * Start activates the Google Play Games platform with a default configuration and signs in. The
 * static helpers then report scores and open the leaderboard through Unity's Social API. Both
 * callbacks ignore their success flag.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

public class PlayGamesScript : MonoBehaviour
{
    void Start()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();
        SignIn();
    }


    #region Login / out
    void SignIn()
    {
        Social.localUser.Authenticate((bool success) => {
        });
    }
    #endregion

    public static void AddScoreToLeaderboard(string leaderboardId,long score)
    {

        Social.ReportScore(score, leaderboardId, (bool success) => {
        });
    }

    public static void ShowLeaderboardsUI(){
        Social.ShowLeaderboardUI();
    }
    
}
