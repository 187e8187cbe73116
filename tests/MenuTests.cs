/*
 * These tests drive the menu scene and parts of the run from empty PlayerPrefs. Each test first
 * calls Game.Open, which resets the host, seeds Random with 1 and clears the store controller, so
 * every test starts from the same state. Game.Load and Game.Press each run one frame after acting,
 * and Press reaches a script by sending a message to a named object. Most checks then read
 * PlayerPrefs keys or component fields, and the streak and quest tests compare stored day numbers
 * with Today and Yesterday.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Both values are days of the year from the local clock, from 1 to 366. On 1 January,
    /// Yesterday is the previous year's last day (365 or 366), not 0.
    /// </summary>
    static int Today => System.DateTime.Today.DayOfYear;
    static int Yesterday => System.DateTime.Today.AddDays(-1).DayOfYear;

    /// <summary>
    /// Press already runs one frame after the "shop" message; the extra Host.Frame gives the shop
    /// one more update before its items are read.
    /// </summary>
    static void OpenShop()
    {
        Game.Load("Menu");
        Game.Press("Menu", "shop");
        Host.Frame();
    }

    /// <summary>
    /// Worked trace: with 30 points and a price of 25, the first press buys (Bola2 = 1, Points 30 −
    /// 25 = 5) but leaves ball at 0. The second press only selects, setting ball to 1 and taking
    /// nothing. Bola3 cannot be paid with 5, so the purchase panel opens and nothing changes.
    /// </summary>
    [Fact]
    public void The_shop_buys_a_ball_it_can_afford_selects_an_owned_one_and_else_opens_the_purchase_panel()
    {
        Game.Open();
        PlayerPrefs.SetInt("Points", 30);
        OpenShop();
        var second = Game.Get<BallSpriteShop>("Bola2");
        Assert.Equal("25", second.precioTxt.text);
        Assert.Equal(Color.black, second.GetComponent<Image>().color);
        Assert.False(second.Text.activeSelf);
        Game.Press("Bola2", "Boton");
        Assert.Equal(1, Game.Pref("Bola2"));
        Assert.Equal(5, Game.Pref("Points"));
        Assert.Equal(0, Game.Pref("ball"));
        Game.Press("Bola2", "Boton");
        Assert.Equal(1, Game.Pref("ball"));
        Assert.Equal(5, Game.Pref("Points"));
        // The owned look (label shown, price hidden, white image) is checked only after a further
        // frame, so the item refreshes in its update rather than in the press.
        Host.Frame();
        Assert.True(second.Text.activeSelf);
        Assert.False(second.precioTxt.gameObject.activeSelf);
        Assert.Equal(Color.white, second.GetComponent<Image>().color);
        Game.Press("Bola3", "Boton");
        Assert.True(second.IAPS.activeSelf);
        Assert.Equal(0, Game.Pref("Bola3"));
        Assert.Equal(5, Game.Pref("Points"));
        // Points are refilled to 25 so that the two presses on Cancion2 below can buy the song and
        // then select it, like the two presses on Bola2.
        PlayerPrefs.SetInt("Points", 25);
        Game.Press("Tabs", "ChangeIndex", 2);
        Game.Press("Cancion2", "Boton");
        Game.Press("Cancion2", "Boton");

        Game.Load("Infinite");
        // The run reads the choices back: ball pref 1 (Bola2) spawns a child named "Bola 2(Clone)"
        // under ball1, and the song bought on tab 2 plays as the clip "song 1".
        Assert.Equal("Bola 2(Clone)", GameObject.Find("ball1").transform.GetChild(0).name);
        Assert.Equal("song 1", Game.Get<AudioSource>("Music").clip.name);
    }

    [Fact]
    public void The_shop_shows_one_tab_at_a_time_and_centres_its_scroll()
    {
        Game.Open();
        OpenShop();
        // A fresh shop has its scroll centred at 0.5. After ChangeIndex 1, MoneyTab can be found
        // but BallsTab cannot, so only the chosen tab is live.
        Assert.Equal(0.5f, Game.Get<ScrollRect>("Scroll").horizontalNormalizedPosition);
        Game.Press("Tabs", "ChangeIndex", 1);
        Assert.NotNull(GameObject.Find("MoneyTab"));
        Assert.Null(GameObject.Find("BallsTab"));
    }

    [Fact]
    public void Watching_the_video_for_the_free_ball_makes_it_owned_and_pays_ten()
    {
        Game.Open();
        OpenShop();
        // The free-ball button names Bola3 in its nombre field. Its "boton" handler both marks
        // that ball owned and adds 10 to Points, which start at 0 after Open.
        Assert.Equal("Bola3", Game.Get<PelotaGratis>("botonpelota").nombre);
        Game.Press("botonpelota", "boton");
        Assert.Equal(1, Game.Pref("Bola3"));
        Assert.Equal(10, Game.Pref("Points"));
    }

    [Fact]
    public void The_daily_bonus_keeps_the_streak_the_day_after_pays_that_day_and_flies_its_crystals()
    {
        Game.Open();
        // LastDay is set to yesterday with a streak of 2. Loading the menu stamps LastDay with
        // today, and the two presses leave the streak at 3, so it rises once, not twice.
        PlayerPrefs.SetInt("LastDay", Yesterday);
        PlayerPrefs.SetInt("BonusDiario", 2);
        Game.Load("Menu");
        Assert.Equal(Today, Game.Pref("LastDay"));
        var bonus = Game.Get<BonusDiario>("DailyBonus");
        Game.Press("DailyBonus", "boton");
        Game.Press("DailyBonus", "boton");
        Assert.Equal(75, Game.Pref("Points"));
        Assert.Equal(3, Game.Pref("BonusDiario"));
        Assert.False(bonus.Dias[2].enabled);
        Assert.True(bonus.Dias[3].enabled);
        // Day slot 2 is disabled and slot 3 enabled, which matches the streak of 3. The first
        // slot's Check image holds the tick sprite.
        Assert.Equal(bonus.tick, bonus.Dias[0].transform.Find("Check").GetComponent<Image>().sprite);
        var crystals = Object.FindObjectsOfType<MoverCristales>();
        Assert.True(crystals.Length >= 7);
        float y = crystals[0].transform.position.y;
        Host.Frame();
        // At least seven crystals are spawned, and the first one's y grows over a single frame, so
        // they move upwards straight away.
        Assert.True(crystals[0].transform.position.y > y);
        Host.Run(3);
        // UnityEngine.Object converts to false once it has been destroyed, so this asserts that
        // the bonus removed itself within the three seconds.
        Assert.False(bonus);
    }

    [Fact]
    public void A_gap_restarts_the_streak_the_same_day_hides_the_bonus_day_five_gives_a_ball_and_a_drag_sends_it_off()
    {
        Game.Open();
        // A LastDay two days back is a gap, so loading the menu resets the streak from 3 to 0. The
        // second load on the same day finds no DailyBonus object.
        PlayerPrefs.SetInt("LastDay", Today - 2);
        PlayerPrefs.SetInt("BonusDiario", 3);
        Game.Load("Menu");
        Assert.Equal(0, Game.Pref("BonusDiario"));
        Game.Load("Menu");
        Assert.Null(GameObject.Find("DailyBonus"));

        Game.Open();
        PlayerPrefs.SetInt("LastDay", Yesterday);
        PlayerPrefs.SetInt("BonusDiario", 4);
        Game.Load("Menu");
        Game.Press("DailyBonus", "boton");
        // Day five pays no points; instead, after the press, two of the prefs Bola1 to Bola19 read
        // 1.
        Assert.Equal(0, Game.Pref("Points"));
        Assert.Equal(2, Enumerable.Range(1, 19).Count(i => Game.Pref("Bola" + i) == 1));

        Game.Load("Menu");
        // Open comes after this load, so the next Menu load starts from empty PlayerPrefs with no
        // LastDay, and the bonus is shown again for the drag check.
        Game.Open();
        Game.Load("Menu");
        var bonus = Game.Get<BonusDiario>("DailyBonus");
        // The pointer enters at x = 540 and is dragged to x = 1200, a move of 660 to the right.
        // After one more frame the bonus is marked off, and it is gone within four seconds.
        Input.mousePosition = new Vector3(540, 1000);
        Game.Press("DailyBonus", "enter");
        Input.mousePosition = new Vector3(1200, 1000);
        Game.Press("DailyBonus", "drag");
        Host.Frame();
        Assert.True(bonus.off);
        Host.Run(4);
        Assert.False(bonus);
    }

    [Fact]
    public void Menu_quests_show_the_active_ones_and_open_one_new_quest_a_day()
    {
        Game.Open();
        // Reto2 = 1 marks quest 2 as already active. Opening the quests shows it plus one more
        // (two in all) and records today in DiaAnterior.
        PlayerPrefs.SetInt("Reto2", 1);
        Game.Load("Menu");
        Game.Press("Menu", "quests");
        var quests = Game.Get<Quest>("Quests").quests;
        Assert.True(quests[2].activeSelf);
        Assert.Equal(2, quests.Count(q => q.activeSelf));
        Assert.Equal(Today, Game.Pref("DiaAnterior"));
        // A second visit on the same day still shows two active quests, because DiaAnterior
        // already equals today and no further quest is opened.
        Game.Load("Menu");
        Game.Press("Menu", "quests");
        Assert.Equal(2, Game.Get<Quest>("Quests").quests.Count(q => q.activeSelf));
    }

    [Fact]
    public void A_run_counts_towards_the_active_quests_and_a_done_quest_ticks_and_pays()
    {
        Game.Open();
        PlayerPrefs.SetInt("Reto0", 15);
        PlayerPrefs.SetInt("Reto1", 1);
        PlayerPrefs.SetInt("Reto2", 1);
        PlayerPrefs.SetInt("Reto3", 1);
        PlayerPrefs.SetInt("Points", 99);
        Game.Load("Infinite");
        // Loading a run sets RateP to 1 and raises Reto0 from 15 to 16.
        Assert.Equal(1, Game.Pref("RateP"));
        Assert.Equal(16, Game.Pref("Reto0"));
        var pj = Game.Get<PJ>("PJ");
        // At a score of 49, Reto1 and Reto3 stay at 1. Only after the score reaches 50 and Points
        // reaches 100 do both read 999, the stored mark of a finished quest. Reto2 needs a score
        // of 100.
        pj.points = 49;
        Host.Run(0.1f);
        Assert.Equal(1, Game.Pref("Reto1"));
        Assert.Equal(1, Game.Pref("Reto3"));
        pj.points = 50;
        PlayerPrefs.SetInt("Points", 100);
        Host.Run(0.1f);
        Assert.Equal(999, Game.Pref("Reto1"));
        Assert.Equal(1, Game.Pref("Reto2"));
        Assert.Equal(999, Game.Pref("Reto3"));
        pj.points = 100;
        Host.Run(0.1f);
        Assert.Equal(999, Game.Pref("Reto2"));

        PlayerPrefs.SetInt("Points", 0);
        Game.Load("Menu");
        Game.Press("Menu", "quests");
        Host.Frame();
        // Quest1 is done (Reto1 = 999), so after a frame its tick takes TickColor. Pressing it
        // pays 10 points and 10 xp, resets Reto1 to 0 and hides the quest.
        var quest = Game.Get<GetQuest>("Quest1");
        Assert.Equal(quest.TickColor, quest.Tick.color);
        Game.Press("Quest1", "boton");
        Assert.Equal(10, Game.Pref("Points"));
        Assert.Equal(10, Game.Pref("xp"));
        Assert.Equal(0, Game.Pref("Reto1"));
        Assert.False(quest.gameObject.activeSelf);
    }

    [Fact]
    public void Stats_show_each_figure_and_an_average_of_zero_before_any_play()
    {
        Game.Open();
        PlayerPrefs.SetInt("PuntuacionTotal", 250);
        PlayerPrefs.SetInt("MejorPuntuacion", 40);
        PlayerPrefs.SetInt("TotalPoints", 7);
        PlayerPrefs.SetInt("Bola2", 1);
        Game.Load("Menu");
        Game.Press("Menu", "stats");
        string Stat(string flag) => Game.Get<Text>("Stat " + flag).text;
        Assert.Equal("250", Stat("total"));
        // With NumeroDeVecesJugado unset (0), the average reads "0". Loading a run raises the
        // count from 2 to 3, so the average becomes 250 / 3 = 83.33, shown as "83".
        Assert.Equal("0", Stat("puntuacionMedia"));
        // The figures are best 40, gems 7, balls 2, songs 1 and roads 1. The ball count is 2
        // although only Bola2 is set here.
        Assert.Equal("40 7 2 1 1", string.Join(" ", new[] { "mejorPuntuacion", "totalgemas", "totalpelotas", "totalcanciones", "totalcarreteras" }.Select(Stat)));
        PlayerPrefs.SetInt("NumeroDeVecesJugado", 2);
        Game.Load("Infinite");
        Assert.Equal(3, Game.Pref("NumeroDeVecesJugado"));
        Game.Load("Menu");
        Game.Press("Menu", "stats");
        Assert.Equal("83", Stat("puntuacionMedia"));
    }

    [Fact]
    public void The_menu_shows_the_level_and_its_xp_and_the_points_and_the_death_screen_copies_the_gems()
    {
        Game.Open();
        PlayerPrefs.SetInt("lvl", 2);
        PlayerPrefs.SetInt("xp", 150);
        PlayerPrefs.SetInt("Points", 42);
        Game.Load("Menu");
        Host.Frame();
        // A stored lvl of 2 is shown as "Level 3". For that level the XP slider's maximum is 300,
        // and its value is the stored xp of 150.
        Assert.Equal("Level 3", Game.Get<Text>("Level").text);
        Assert.Equal(300, Game.Get<Slider>("XP").maxValue);
        Assert.Equal(150, Game.Get<Slider>("XP").value);
        Assert.Equal("42", Game.Get<Text>("Points").text);
        Game.Load("Infinite");
        // The death screen (DC) is switched on before a coin is added, so DeathGems shows the
        // run's single gem as "1".
        Game.Get<PjCol>("ball1").DC.SetActive(true);
        Game.Press("PJ", "AddCoin");
        Host.Frame();
        Assert.Equal("1", Game.Get<Text>("DeathGems").text);
    }

    [Fact]
    public void The_menu_opens_one_panel_at_a_time_and_escape_goes_back_a_step_and_quits_at_the_first()
    {
        Game.Open();
        Game.Load("Menu");
        var menu = Game.Get<MenuController>("Menu");
        Assert.False(menu.PlayButtonOptional.activeSelf);
        // Each step sends both the panel's own message and openScene with its name. Panel indices
        // are main 0, Options 3 and stats 5, and only the newest one has Open set.
        Game.Press("Menu", "Options");
        Game.Press("Menu", "openScene", "Options");
        Assert.True(menu.anim[3].GetBool("Open"));
        Assert.False(menu.anim[0].GetBool("Open"));
        Assert.True(menu.PlayButtonOptional.activeSelf);
        Game.Press("Menu", "stats");
        Game.Press("Menu", "openScene", "stats");
        Assert.True(menu.anim[5].GetBool("Open"));
        Assert.False(menu.anim[3].GetBool("Open"));
        // Each Escape closes the current panel and reopens the previous one: stats, then Options,
        // then the main panel. Only an Escape on the main panel sets Application.quit.
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Assert.True(menu.anim[3].GetBool("Open"));
        Assert.False(menu.anim[5].GetBool("Open"));
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Assert.True(menu.anim[0].GetBool("Open"));
        Assert.False(menu.anim[3].GetBool("Open"));
        Assert.False(Application.quit);
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Assert.True(Application.quit);
    }

    [Fact]
    public void The_first_play_goes_to_the_tutorial_and_later_ones_to_the_run()
    {
        Game.Open();
        Game.Load("Splash");
        // After 1.1 seconds the splash has moved on to Menu. The first Play leads to the tutorial,
        // and a later Play leads to Infinite, because the first visit is remembered in PlayerPrefs
        // until the next Open.
        Host.Run(1.1f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Game.Press("Play", "boton", "Infinite");
        Host.Run(0.7f);
        Assert.Equal("tutorial", SceneManager.GetActiveScene().name);
        Game.Load("Menu");
        Game.Press("Play", "boton", "Infinite");
        Host.Run(0.7f);
        Assert.Equal("Infinite", SceneManager.GetActiveScene().name);

        Game.Open();
        Game.Load("Splash");
        // Setting cambio by hand switches the splash to Menu within one frame, without the
        // 1.1-second wait.
        Game.Get<SplashScreen>("Splash").cambio = true;
        Host.Frame();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Game.Press("TimeScale", "change", 0.5f);
        Assert.Equal(0.5f, Time.timeScale);
    }

    [Fact]
    public void The_language_follows_the_system_and_the_texts_take_it()
    {
        var languages = new[] { SystemLanguage.Spanish, SystemLanguage.English, SystemLanguage.French, SystemLanguage.German, SystemLanguage.Portuguese, SystemLanguage.Italian };
        for (int i = 0; i < languages.Length; i++)
        {
            Game.Open();
            Application.systemLanguage = languages[i];
            Game.Load("Menu");
            int id = Game.Get<IdiomaManager>("Manager").id;
            // The languages map to ids 0 to 4 in array order (Spanish to Portuguese). Italian (i =
            // 5) falls back to id 1, the same as English, and Title shows textos[id].
            Assert.Equal(i == 5 ? 1 : i, id);
            Assert.Equal(Game.Get<IdiomaLoader>("Title").textos[id], Game.Get<Text>("Title").text);
        }
        // This runs after the last pass of the loop, with fresh prefs and Italian, so id is 1 and
        // the level label reads "Level 1".
        Assert.Equal("Level 1", Game.Get<Text>("Level").text);
        var lines = new GameObject("Lines", typeof(Text), typeof(IdiomaLoader));
        // With id 1 active, the new loader shows textos[1] after a frame, with each semicolon
        // turned into a line break.
        lines.GetComponent<IdiomaLoader>().textos[1] = "Tap;to play";
        Host.Frame();
        Assert.Equal("Tap\nto play", lines.GetComponent<Text>().text);
    }

    [Fact]
    public void The_sound_option_flips_the_icon_and_the_music_and_the_run_plays_the_chosen_song()
    {
        Game.Open();
        Game.Load("Menu");
        var icon = Game.Get<Sound>("SoundIcon");
        Assert.Equal(icon.icons[0], icon.GetComponent<Image>().sprite);
        // Each changeOption swaps the icon between icons[0] and icons[1] and sets the music volume
        // to 0 or back to 1. The change is read after a frame.
        Game.Press("SoundIcon", "changeOption");
        Host.Frame();
        Assert.Equal(icon.icons[1], icon.GetComponent<Image>().sprite);
        Assert.Equal(0, Game.Get<AudioSource>("Music").volume);
        Game.Press("SoundIcon", "changeOption");
        Host.Frame();
        Assert.Equal(1, Game.Get<AudioSource>("Music").volume);

        PlayerPrefs.SetInt("song", 1);
        Game.Load("Infinite");
        var music = Game.Get<AudioSource>("Music");
        // With song = 1, the run's music plays the clip at audios[1].
        Assert.Equal(Game.Get<cancionManager>("Music").audios[1], music.clip);
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void Colours_follow_the_main_colour_and_the_sky_and_road_come_from_their_lists()
    {
        Game.Open();
        PlayerPrefs.SetInt("road", 1);
        Game.Load("Infinite");
        var map = GameObject.Find("MapManager");
        Assert.Equal(map.GetComponent<RoadTexture>().texturas[1], map.GetComponent<Renderer>().material.GetTexture("_MainTex"));
        Assert.Contains(RenderSettings.skybox, Game.Get<SkyAleatorio>("Sky").skyBox);
        // The ball's collider is switched off before the long run of 18 seconds below.
        Game.Get<BoxCollider>("ball1").enabled = false;
        Host.Run(15.1f);
        var main = map.GetComponent<MainColor>();
        // After 15.1 seconds the main colour index i has moved to 1. Three seconds later,
        // basicsColor's red is within 0.2 of Colors[1], and the ball's emission and first trail
        // key copy it.
        Assert.Equal(1, main.i);
        Host.Run(3);
        var basics = map.GetComponent<GetColorFree>().basicsColor;
        Assert.True(System.Math.Abs(basics.r - main.Colors[1].r) < 0.2f);
        var skin = GameObject.Find("ball1").transform.GetChild(0);
        Assert.Equal(basics, skin.GetComponent<Renderer>().material.GetColor("_EmissionColor"));
        Assert.Equal(basics, skin.GetComponent<TrailRenderer>().colorGradient.colorKeys[0].color);
        Assert.Equal(map.GetComponent<Renderer>().material.color, Object.FindObjectOfType<DiamondColor>().GetComponent<Renderer>().material.GetColor("_EmissionColor"));

        Game.Load("Menu");
        Game.Get<Image>("SoundIcon").color = new Color(1, 0, 0);
        Host.Frame();
        // Back in the menu, SoundFrame takes the colour given to SoundIcon after one frame.
        Assert.Equal(new Color(1, 0, 0), Game.Get<Image>("SoundFrame").color);
    }
}
