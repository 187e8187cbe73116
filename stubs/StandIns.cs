// Part of the stand-ins: brings every SDK stand-in back to its state at the start of the game.
namespace UnityEngine
{
    static class StandIns
    {
        internal static void Reset()
        {
            GoogleMobileAds.Api.RewardBasedVideoAd.instance = null;
            GoogleMobileAds.Api.MobileAds.offline = false;
            GooglePlayGames.PlayGamesPlatform.instance = null;
            Facebook.Unity.FB.IsInitialized = false;
            Social.Active = new SocialPlatforms.Local();
        }
    }
}
