/*
 * Checks the menu's links to outside services (ads, in-app purchases, Play Games, Facebook,
 * startup notifications, screenshot sharing and web links). It does this by reading the messages
 * captured by Game.Log, the values handlers write to PlayerPrefs, and settings on MobileAds and
 * UnityPurchasing. Game.Open is called again partway through a test to begin the next case.
 */
using System.IO;
using System.Linq;
using Facebook.Unity;
using Facebook.Unity.Example;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void Ads_give_the_first_road_and_song_a_menu_banner_and_the_video_reward_pays_ten_outside_a_run()
    {
        Game.Open();
        // Loading the menu shows a banner and grants road1 and Cancion1. Outside a run, the video
        // reward adds 10 Points and removes VerVideo.
        var log = Game.Log(() => Game.Load("Menu"));
        Assert.Contains("Banner shown", log);
        Assert.Equal(1, Game.Pref("road1"));
        Assert.Equal(1, Game.Pref("Cancion1"));
        Game.Press("VerVideo", "boton");
        Assert.Equal(10, Game.Pref("Points"));
        Assert.Null(GameObject.Find("VerVideo"));
    }

    [Fact]
    public void Every_second_death_shows_an_interstitial_and_no_ads_stops_it_and_the_banner()
    {
        Game.Open();
        Game.Load("Menu");
        // muertes is read during a frame. At 1 nothing is shown; at 2 an interstitial is shown and
        // the count resets to 0.
        PlayerPrefs.SetInt("muertes", 1);
        Assert.DoesNotContain("Interstitial", Game.Log(Host.Frame));
        PlayerPrefs.SetInt("muertes", 2);
        Assert.Contains("Interstitial shown", Game.Log(Host.Frame));
        Assert.Equal(0, Game.Pref("muertes"));

        Game.Open();
        // When the menu is loaded with ads offline, two video presses pay only 10 Points in total.
        // An interstitial is still shown once muertes is 2.
        MobileAds.offline = true;
        Game.Load("Menu");
        MobileAds.offline = false;
        Game.Press("VerVideo", "boton");
        Game.Press("VerVideo", "boton");
        Assert.Equal(10, Game.Pref("Points"));
        PlayerPrefs.SetInt("muertes", 2);
        Host.Frame();
        PlayerPrefs.SetInt("muertes", 2);
        Assert.Contains("Interstitial shown", Game.Log(Host.Frame));

        Game.Open();
        // With noads set before loading, neither banner nor interstitial is shown, and muertes
        // stays at 2.
        PlayerPrefs.SetInt("noads", 1);
        PlayerPrefs.SetInt("muertes", 2);
        Assert.DoesNotContain("shown", Game.Log(() => Game.Load("Menu")));
        Assert.Equal(2, Game.Pref("muertes"));
    }

    [Fact]
    public void The_store_shows_its_prices_an_unpaid_purchase_gives_nothing_and_a_paid_one_pays()
    {
        Game.Open();
        UnityPurchasing.prices["5000gems"] = "0,99 €";
        Game.Load("Menu");
        Game.Press("Menu", "shop");
        Game.Press("Tabs", "ChangeIndex", 1);
        Host.Frame();
        Assert.Equal("0,99 €", Game.Get<Text>("Price5000").text);
        // A buy that is never completed logs OnPurchaseFailed. Neither it nor BuyNonConsumable
        // grants Points or noads.
        var log = Game.Log(() => Game.Press("IAP", "BuyGemas5000"));
        Assert.Contains("OnPurchaseFailed", log);
        Game.Press("IAP", "BuyNonConsumable");
        Assert.Equal(0, Game.Pref("Points"));
        Assert.Equal(0, Game.Pref("noads"));

        // Completing the three gem products adds 5000 + 10000 + 30000 = 45000 Points.
        UnityPurchasing.CompletePurchase("5000gems");
        UnityPurchasing.CompletePurchase("10000gems");
        UnityPurchasing.CompletePurchase("30000gems");
        Assert.Equal(45000, Game.Pref("Points"));
        var store = new GameObject("Store");
        // Noads.Comprar sets noads directly. Completing the noads product sets it again after it
        // is cleared.
        store.AddComponent<Noads>().Comprar();
        Assert.Equal(1, Game.Pref("noads"));
        PlayerPrefs.SetInt("noads", 0);
        UnityPurchasing.CompletePurchase("noads");
        Assert.Equal(1, Game.Pref("noads"));
        Assert.Contains("Not supported on this platform", Game.Log(() => Game.Press("IAP", "RestorePurchases")));
        // BuyMoney.buy(100) adds to the stored Points, taking 45000 to 45100.
        store.AddComponent<BuyMoney>().buy(100);
        Assert.Equal(45100, Game.Pref("Points"));
    }

    [Fact]
    public void Play_Games_is_activated_the_best_score_reported_and_the_board_shown()
    {
        Game.Open();
        // The best score stored before loading is reported when Play Games activates, and it
        // appears again when the leaderboard is shown.
        PlayerPrefs.SetInt("MejorPuntuacion", 42);
        Game.Load("Menu");
        var platform = Assert.IsType<PlayGamesPlatform>(Social.Active);
        Assert.Equal(42, platform.scores["YOUR_LEADERBOARD_ID"]);
        Assert.Contains("Leaderboard: [YOUR_LEADERBOARD_ID, 42]", Game.Log(() => Game.Press("PlayGames", "ShowLeaderboards")));
    }

    [Fact]
    public void Facebook_starts_pauses_while_hidden_and_its_example_menus_show_each_answer()
    {
        Game.Open();
        Assert.Contains("FB.LogAppEvent fb_mobile_activate_app", Game.Log(() => Game.Load("Menu")));
        Assert.True(FB.IsInitialized);
        // OnHideUnity(false) pauses with timeScale 0, and true resumes at 1.
        Game.Press("FBIni", "OnHideUnity", false);
        Assert.Equal(0, Time.timeScale);
        Game.Press("FBIni", "OnHideUnity", true);
        Assert.Equal(1, Time.timeScale);

        // The three example menus are indexed in the order FindObjectsOfType returns them. Each
        // click's result is read from the log of the next frame.
        var menus = Object.FindObjectsOfType<MenuBase>();
        Host.Click("Refresh Access Token");
        Assert.Contains("No logged in user", Game.Log(Host.Frame));
        Assert.StartsWith("Error", menus[0].Status);
        Host.Click("Log FB App Event");
        Assert.Contains("fb_description=Clicked 'Log AppEvent' button", Game.Log(Host.Frame));
        Assert.Equal("Logged FB.AppEvent", menus[1].Status);
        Host.Click("Get App Link");
        Assert.Contains("No app link", Game.Log(Host.Frame));
        Host.Click("Fetch Deferred App Link");
        Assert.Contains("No deferred app link", Game.Log(Host.Frame));
        Assert.StartsWith("Error", menus[2].Status);
    }

    [Fact]
    public void Start_up_gives_the_first_ball_starts_notifications_and_finds_firebase_ready()
    {
        Game.Open();
        // The sleep keeps work that finishes just after loading inside the captured log.
        var log = Game.Log(() => { Game.Load("Menu"); System.Threading.Thread.Sleep(50); });
        Assert.Contains("OneSignal started", log);
        Assert.DoesNotContain("Firebase", log);
        Assert.Equal(1, Game.Pref("Bola1"));
    }

    [Fact]
    public void The_death_screen_captures_the_run_and_shares_it_with_the_players_text()
    {
        var file = System.IO.Path.Combine(Application.persistentDataPath, "InfinityRush.jpg");
        // The file is deleted first, so File.Exists can only pass if this run wrote it.
        File.Delete(file);
        Game.Open();
        Application.systemLanguage = SystemLanguage.German;
        Game.Load("Infinite");
        var shot = Game.Get<PjCol>("ball1").DC.GetComponent<Screenshot>();
        // Activating the screenshot object and running 1.6 seconds writes the JPEG, fills imagen,
        // shows screencapture and hides logo. Sharing then passes the file with the German text.
        shot.gameObject.SetActive(true);
        Host.Run(1.6f);
        Assert.True(File.Exists(file));
        Assert.NotNull(shot.imagen.texture);
        Assert.True(shot.screencapture.activeSelf);
        Assert.False(shot.logo.activeSelf);
        Assert.Contains("Share " + file + " \"Schau dir meinen Lauf an!\"", Game.Log(() => Game.Press("DC", "boton")));
    }

    [Fact]
    public void The_links_open_the_privacy_policy_and_the_store_page()
    {
        Game.Open();
        Game.Load("Menu");
        Game.Press("Privacy", "priva");
        Assert.Contains("privacy-policy", Application.lastURL);
        Game.Press("Privacy", "rate");
        Assert.Contains("store/apps/details", Application.lastURL);
    }
}
