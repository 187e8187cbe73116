/*
 * Drives the Infinite and tutorial scenes frame by frame through the Game and Host helpers and
 * checks the run itself: lane changes from taps, scoring and experience from passed obstacles,
 * obstacle recycling, death and the video revive, the shield, speed and gem pickups, the gem
 * combo, mask particles, the tutorial pause and the fading 3D hint. Every test calls Game.Open and
 * then loads a scene, so PlayerPrefs or the system language set between those two calls are in
 * place when the scene starts. Pickups and the ball's collider are switched off by name when a
 * test needs the run to go on without them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests
{
    /// <summary>
    /// Expression-bodied, so the object is looked up again on each access and always belongs to the
    /// scene the current test loaded.
    /// </summary>
    static PJ Pj => Game.Get<PJ>("PJ");
    static PjCol Ball => Game.Get<PjCol>("ball1");

    [Fact]
    public void The_ball_runs_along_the_track_speeding_up_and_a_tap_moves_it_one_lane_up_to_the_edges()
    {
        Game.Open();
        Game.Load("Infinite");
        var start = Pj.transform.position;
        float v = Pj.GetComponent<CameraView>().v;
        // Three left taps from lane 1 end at -1, so lanes are clamped to -1..1. With that clamp,
        // the two right taps give lane 1, and the tap that carries a second coordinate must leave
        // it there.
        Game.Tap(810);
        Game.Tap(810);
        Game.Tap(270, 1800);
        Host.Run(1);
        Assert.Equal(1, Pj.pos);
        // Lane 1 sets conjunto's local x to 0.9, checked to two decimals.
        Assert.Equal(0.9f, Pj.conjunto.transform.localPosition.x, 2);
        for (int i = 0; i < 3; i++) Game.Tap(270);
        Assert.Equal(-1, Pj.pos);
        // One second of running must cover 4 to 6 units. CameraView.v must also end above its
        // value at load.
        Assert.InRange(Vector3.Distance(start, Pj.transform.position), 4, 6);
        Assert.True(Pj.GetComponent<CameraView>().v > v);
        Assert.NotEqual(Quaternion.identity, Pj.maya.transform.localRotation);
        // The Score label is refreshed during a frame, so points are written directly and one
        // frame runs before the text is read.
        Pj.points = 7;
        Host.Frame();
        Assert.Equal("7", Game.Get<Text>("Score").text);
    }

    [Fact]
    public void Passing_an_obstacle_scores_its_label_and_moves_it_past_the_last()
    {
        Game.Open();
        Game.Load("Infinite");
        // With the collider off, the ball passes through obstacles instead of crashing, so passing
        // them can be scored.
        Ball.GetComponent<BoxCollider>().enabled = false;
        Host.Run(1.1f);
        var obstacles = Game.Obstacles.obstacles;
        Assert.Equal(15, obstacles.Count);
        Assert.Equal("1 1 2", string.Join(" ", obstacles.Take(3).Select(o => o.GetComponent<Obstacle>().textos[0].text)));
        // The first pass adds 1 to xp, PuntuacionTotal, the run's points and MejorPuntuacion. The
        // passed obstacle is then re-parented to the track point at index Last.
        Assert.True(Game.RunUntil(() => Game.Pref("xp") == 1, 10));
        Assert.Equal(1, Game.Pref("PuntuacionTotal"));
        Assert.Equal(1, Pj.points);
        Assert.Equal(1, Game.Pref("MejorPuntuacion"));
        Assert.Equal(Game.Obstacles.rc.points[Game.Obstacles.Last], obstacles[0].transform.parent);
    }

    [Fact]
    public void A_level_takes_lvl_plus_one_hundred_xp_and_pays_twenty_points_a_level()
    {
        Game.Open();
        // Worked case: with lvl 2 and xp 298, one pass gives 299 and keeps lvl 2. The next pass
        // reaches 300 = (2 + 1) × 100, which raises lvl to 3, resets xp to 0 and leaves Points at
        // 60, which is 3 × 20.
        PlayerPrefs.SetInt("lvl", 2);
        PlayerPrefs.SetInt("xp", 298);
        Game.Load("Infinite");
        Ball.GetComponent<BoxCollider>().enabled = false;
        Assert.True(Game.RunUntil(() => Game.Pref("xp") == 299, 10));
        Assert.Equal(2, Game.Pref("lvl"));
        Assert.True(Game.RunUntil(() => Game.Pref("lvl") == 3, 10));
        Assert.Equal(0, Game.Pref("xp"));
        Assert.Equal(60, Game.Pref("Points"));
        Assert.True(Game.Get<Animator>("AnimLvlUp").GetBool("lvlup"));
    }

    [Fact]
    public void A_reset_moves_the_obstacle_and_the_next_three_or_all_to_the_end_and_none_stays_by_a_mask()
    {
        Game.Open();
        Game.Load("Infinite");
        Host.Run(1.1f);
        var obstacles = Game.Obstacles.obstacles;
        // reset shifts the given obstacle and the three after it. From index 5 that is 5 to 8.
        // From index 13 only 13 and 14 move, since the list ends there. Every other obstacle keeps
        // its parent.
        foreach (int first in new[] { 5, 13 })
        {
            var before = obstacles.Select(o => o.transform.parent).ToList();
            Game.Obstacles.reset(obstacles[first]);
            for (int i = 0; i < obstacles.Count; i++)
                Assert.Equal(i >= first && i < first + 4, before[i] != obstacles[i].transform.parent);
        }
        var parent = obstacles[2].transform.parent;
        // A Mask-tagged object one unit above obstacle 2 must make that obstacle change parent
        // within 2.6 seconds.
        new GameObject("mask") { tag = "Mask" }.transform.position = obstacles[2].transform.position + Vector3.up;
        Host.Run(2.6f);
        Assert.NotEqual(parent, obstacles[2].transform.parent);
    }

    [Fact]
    public void A_crash_stops_the_ball_and_shows_the_death_screen_and_the_video_revives()
    {
        Game.Open();
        Game.Load("Menu");
        Game.Load("Infinite");
        // Both pickups are turned off, so the ball meets the obstacle without a shield and at
        // normal time scale.
        GameObject.Find("ShieldPickup").SetActive(false);
        GameObject.Find("SpeedPickup").SetActive(false);
        Host.Run(1.1f);
        var hit = Game.Obstacles.obstacles[0];
        var spot = hit.transform.parent;
        // Putting pos on the lane that Game.Lane returns for the obstacle's obs makes the
        // collision certain.
        Pj.pos = Game.Lane(hit.GetComponent<Obstacle>().obs);
        // One death adds 1 to muertes. The checks that follow expect the DC screen shown, movement
        // and camera stopped, the dead flag set, the ball's first child hidden and the hit
        // obstacle moved away.
        Assert.True(Game.RunUntil(() => Game.Pref("muertes") == 1, 10));
        Assert.True(Ball.DC.activeSelf);
        Assert.Equal(0, Pj.v);
        Assert.False(Pj.canMove);
        Assert.False(Ball.cam.enabled);
        Assert.True(Ball.anim[0].GetBool("dead"));
        Assert.False(Ball.transform.GetChild(0).gameObject.activeSelf);
        Assert.NotEqual(spot, hit.transform.parent);

        // After 10.1 seconds the DC text reads 0 and TimeOut is set, yet the video still revives.
        // It hides DC, starts a countdown at 3 and sets Pj.v to 0.5. The collider stays off until
        // the countdown has run for 3.1 seconds.
        Host.Run(10.1f);
        Assert.Equal("0", Game.Get<VideoRewardDeath>("DC").texto.text);
        Assert.True(Ball.anim[0].GetBool("TimeOut"));
        Game.Press("VerVideo", "boton");
        Assert.False(Ball.DC.activeSelf);
        Assert.Equal("3", Ball.countdown.text);
        Assert.Equal(0.5f, Pj.v);
        Assert.True(Ball.cam.enabled);
        Assert.False(Ball.GetComponent<BoxCollider>().enabled);
        Host.Run(3.1f);
        Assert.True(Ball.GetComponent<BoxCollider>().enabled);
        Assert.False(Ball.countdown.gameObject.activeSelf);
    }

    [Fact]
    public void The_speed_pickup_runs_twice_as_fast_in_the_middle_lane_for_ten_seconds()
    {
        Game.Open();
        Game.Load("Infinite");
        // The speed pickup is left on, so within 5 seconds the ball reaches it and timeScale
        // doubles. While it lasts, every obstacle's first obs is inactive, the mask particles and
        // the Speed-tagged object are gone, and a tap leaves the ball in lane 0.
        Assert.True(Game.RunUntil(() => Time.timeScale == 2, 5));
        Host.Frame();
        Assert.True(Game.Obstacles.obstacles.All(o => !o.GetComponent<Obstacle>().obs[0].activeSelf));
        Assert.Empty(Object.FindObjectsOfType<ParticleActive>());
        Assert.Null(GameObject.FindGameObjectWithTag("Speed"));
        Game.Tap(810);
        Assert.Equal(0, Pj.pos);
        // timeScale returns to 1 with Time.time between 13 and 14.5. The Speed object is back and
        // taps move the ball again.
        Assert.True(Game.RunUntil(() => Time.timeScale == 1, 5.1f));
        Assert.InRange(Time.time, 13, 14.5f);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Speed"));
        Game.Tap(810);
        Assert.Equal(1, Pj.pos);
    }

    [Fact]
    public void A_shielded_touch_kills_nothing_and_ends_the_shield_a_second_later()
    {
        Game.Open();
        Game.Load("Infinite");
        GameObject.Find("SpeedPickup").SetActive(false);
        Host.Run(1.1f);
        // The ball is steered into obstacle 0, so it picks up the shield and then touches the
        // obstacle while shielded.
        Pj.pos = Game.Lane(Game.Obstacles.obstacles[0].GetComponent<Obstacle>().obs);
        Assert.True(Game.RunUntil(() => Ball.pwUpSield, 5));
        Assert.True(Ball.Shield.activeSelf);
        Assert.Null(GameObject.FindGameObjectWithTag("Shield"));
        float start = Time.time;
        // The shield ends 1 to 2 seconds after activation, no death is counted, and the
        // Shield-tagged pickup reappears.
        Assert.True(Game.RunUntil(() => !Ball.pwUpSield, 3));
        Assert.InRange(Time.time - start, 1, 2);
        Assert.Equal(0, Game.Pref("muertes"));
        Assert.False(Ball.Shield.activeSelf);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Shield"));
    }

    [Fact]
    public void An_untouched_shield_ends_after_ten_seconds()
    {
        Game.Open();
        Game.Load("Infinite");
        GameObject.Find("SpeedPickup").SetActive(false);
        Host.Run(1.1f);
        // With the obstacles cleared nothing is touched, so only the timer can end the shield. The
        // 9.9 and 0.2 second runs bracket the ten-second limit.
        Game.ClearObstacles();
        Assert.True(Game.RunUntil(() => Ball.pwUpSield, 5));
        Host.Run(9.9f);
        Assert.True(Ball.pwUpSield);
        Host.Run(0.2f);
        Assert.False(Ball.pwUpSield);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Shield"));
    }

    [Fact]
    public void Touching_a_gem_pays_the_combo_bonus_and_a_passed_gem_moves_ahead()
    {
        Game.Open();
        Game.Load("Infinite");
        GameObject.Find("ShieldPickup").SetActive(false);
        GameObject.Find("SpeedPickup").SetActive(false);
        Host.Run(1.1f);
        Game.ClearObstacles();
        var gems = Object.FindObjectsOfType<Gema>();
        // The scene holds six gems; pos is set to the lane of the first one so the ball collects
        // it.
        Assert.Equal(6, gems.Length);
        var gem = gems[0];
        var spot = gem.transform.parent;
        Pj.pos = Game.Lane(gem.gemas);
        // A first gem pays 1 to Points and TotalPoints. The Gems label updates on the next frame
        // and the gem particle plays.
        Assert.True(Game.RunUntil(() => Game.Pref("Points") == 1, 15));
        Assert.Equal(1, Game.Pref("TotalPoints"));
        Host.Frame();
        Assert.Equal("1", Game.Get<Text>("Gems").text);
        Assert.True(Game.Get<ParticleSystem>("GemaParticle").isPlaying);
        Host.Run(1);
        var points = Game.Obstacles.rc.points;
        // One second later the gem sits on a track point with a higher index than before, so it
        // moved ahead along the track.
        Assert.True(points.IndexOf(gem.transform.parent) > points.IndexOf(spot));
    }

    [Fact]
    public void The_combo_rises_from_the_second_pickup_stops_at_five_and_drops_after_the_window()
    {
        Game.Open();
        Game.Load("Infinite");
        GameObject.Find("SpeedPickup").SetActive(false);
        Host.Run(1.1f);
        var creator = Game.Get<GemaCreator>("MapManager");
        // A single bonuss call leaves bonus at 1 with the combo text hidden. Sending
        // OnTriggerEnter straight to a GemaCol counts as a second pickup: bonus becomes 2, it pays
        // 2 points, and the text shows x2.
        creator.bonuss();
        Assert.Equal(1, creator.bonus);
        Assert.False(creator.texto.activeSelf);
        Object.FindObjectOfType<GemaCol>().SendMessage("OnTriggerEnter", Ball.GetComponent<Collider>());
        Assert.Equal(2, creator.bonus);
        Assert.Equal(2, Game.Pref("Points"));
        Assert.Equal(2, Game.Pref("TotalPoints"));
        Assert.True(creator.texto.activeSelf);
        Host.Frame();
        Assert.Equal("2", Game.Get<Text>("Gems").text);
        Assert.Equal("x2", creator.texto.transform.GetChild(0).GetComponent<Text>().text);
        // Five more calls stop at 5. The combo survives 4.9 seconds and drops back to 1, hiding
        // the text, once 5.1 seconds have passed.
        for (int i = 0; i < 5; i++) creator.bonuss();
        Assert.Equal(5, creator.bonus);
        Host.Run(4.9f);
        Assert.Equal(5, creator.bonus);
        Host.Run(0.2f);
        Assert.Equal(1, creator.bonus);
        Assert.False(creator.texto.activeSelf);
    }

    [Fact]
    public void Mask_rows_lie_on_free_track_points_every_third_lit_and_speed_hides_them_for_twenty_seconds()
    {
        Game.Open();
        Game.Load("Infinite");
        Host.Run(2.2f);
        var masks = Object.FindObjectsOfType<ParticleActive>();
        // Each mask's enabled flag matches whether its ps object is active. Between Length/3 and
        // Length/3 + 5 masks are enabled, so for 120 masks that means 40 to 45.
        Assert.InRange(masks.Length, 5 * 20 - 21, 5 * 39);
        Assert.All(masks, m => Assert.Equal(m.enabled, m.ps.activeSelf));
        Assert.InRange(masks.Count(m => m.enabled), masks.Length / 3, masks.Length / 3 + 5);
        // speed removes every mask at once, and after 20.1 seconds the same number is back.
        Game.Get<MakManager>("MapManager").speed();
        Assert.Empty(Object.FindObjectsOfType<ParticleActive>());
        Host.Run(20.1f);
        Assert.Equal(masks.Length, Object.FindObjectsOfType<ParticleActive>().Length);
    }

    [Fact]
    public void BonusManager_adds_a_rising_bonus_that_falls_back_after_ten_seconds()
    {
        Game.Open();
        Game.Load("Infinite");
        // Two add presses pay 5 Points in total, and after 10.1 seconds bonus is back at 1.
        Game.Press("BonusManager", "add");
        Game.Press("BonusManager", "add");
        Assert.Equal(5, Game.Pref("Points"));
        Host.Run(10.1f);
        Assert.Equal(1, Game.Get<BonusManager>("BonusManager").bonus);
    }

    [Fact]
    public void A_tutorial_trigger_stops_the_lanes_and_time_and_shows_the_lesson_in_the_players_language()
    {
        Game.Open();
        // The language is set before the scene loads, so the lesson text is chosen in French.
        // Loading also sets First to 1.
        Application.systemLanguage = SystemLanguage.French;
        Game.Load("tutorial");
        Assert.Equal(1, Game.Pref("First"));
        Assert.True(Game.RunUntil(() => Time.timeScale == 0, 2));
        Assert.False(Pj.canMove);
        Assert.Equal("Touchez à gauche ou à droite\npour changer de voie", Game.Get<Text>("Text").text);
        // While the lesson is shown, a tap leaves the ball in lane 0.
        Game.Tap(810);
        Assert.Equal(0, Pj.pos);
        // After timesc(1) and truemove, canMove is still false at 0.2 seconds and true by 0.35
        // seconds.
        Game.Press("Tutorial", "timesc", 1f);
        Game.Press("PJ", "truemove");
        Host.Run(0.2f);
        Assert.False(Pj.canMove);
        Host.Run(0.15f);
        Assert.True(Pj.canMove);
    }

    [Fact]
    public void A_3D_text_fades_in_within_ten_units_of_the_ball_and_is_clear_beyond()
    {
        Game.Open();
        Game.Load("Infinite");
        var text = Game.Get<TMPro.TextMeshPro>("Hint3D");
        // The hint is fully clear at load, partly visible after one second as the ball nears it,
        // and clear again four seconds later once the ball has moved on.
        Assert.Equal(0, text.color.a);
        Host.Run(1);
        Assert.InRange(text.color.a, 0.01f, 0.5f);
        Host.Run(4);
        Assert.Equal(0, text.color.a);
    }
}
