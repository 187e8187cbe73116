// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi): a sign-in stand-in.
// Sign-in answers false; reported scores are kept per leaderboard id; showing the board logs it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        internal static PlayGamesPlatform instance;
        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) => instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>
        /// Sign-in always answers false in this stub; Google Play Games signs the player in and
        /// answers true when that works.
        /// </summary>
        public void Authenticate(Action<bool> callback) => callback(false);

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            callback(true);
        }

        public void ShowLeaderboardUI() => Debug.Log("Leaderboard: " + string.Join(", ", scores));
    }
}
