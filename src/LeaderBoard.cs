/*
 * On Start, posts the saved MejorPuntuacion score to one leaderboard. The button handler opens the
 * leaderboard UI.
 */
using UnityEngine;

public class LeaderBoard : MonoBehaviour
{
    void Start()
    {
        PlayGamesScript.AddScoreToLeaderboard("YOUR_LEADERBOARD_ID",PlayerPrefs.GetInt("MejorPuntuacion"));
    }
    public void ShowLeaderboards()
    {
        PlayGamesScript.ShowLeaderboardsUI();
    }
}
