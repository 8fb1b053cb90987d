/*
 * Plays the example through Game.Command as typed lines and checks the view line it returns, the
 * console output caught in printed, and the engine's static state. All of that state is static, so
 * tests run one at a time, and the constructor resets input, time scale, fixed step and saved
 * kills, then reopens Splash, whose build removes the previous test's objects. Load switches
 * scenes and runs two frames, so the new scene has had its Awake, its Start and one round of
 * updates. Until steps one frame at a time until the view shows a given text.
 */
using System;
using System.IO;
using System.Linq;
using FpsPlayer;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job of shared/JOBS.md played through the example's scenes and typed input.</summary>
public class JobTests
{
    /// <summary>
    /// Console output for LastPrinted and the ad checks; it is set before Open, so Splash's prints
    /// are caught too.
    /// </summary>
    readonly StringWriter printed = new StringWriter();

    public JobTests()
    {
        Console.SetOut(printed);
        Input.keys.Clear();
        Input.axes.Clear();
        // An earlier test can leave slow motion or a lost game's zero time scale behind.
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02f;
        Game.Open(false);
        // PlayerPrefs lives for the whole run, so both saved counts are zeroed for each test.
        PlayerPrefs.SetInt("TotalScore", 0);
        PlayerPrefs.SetInt("Highest_Score", 0);
    }

    static string Play(params string[] lines)
    {
        string view = null;
        // Only the view after the last line is returned; earlier lines are just carried out.
        foreach (string line in lines) view = Game.Command(line);
        return view;
    }

    static string Load(string scene)
    {
        SceneManager.LoadScene(scene);
        return Play("frames 2");
    }

    static GameObject[] Named(string name) =>
        UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(o => o.name == name).ToArray();

    /// <summary>
    /// Throws a NullReferenceException when the active scene has no active Player-tagged object.
    /// </summary>
    static Transform Player => GameObject.FindGameObjectWithTag("Player").transform;

    static string Until(string seen)
    {
        string view = "";
        // At most 3000 frames, 50 s of game time at timeScale 1; if the text never shows, the last
        // view is returned and the caller's assertion fails on it.
        for (int i = 0; i < 3000 && !view.Contains(seen); i++) view = Play("frames");
        return view;
    }

    // In CityWorld Level: the zombie born in front of the player at 2 s is shot once.
    static string KillOne() => Play("frames 130", "hold F", "frames 2", "release F", "frames 60");

    /// <summary>
    /// TrimEnd drops the final line break, so the last part of the split is the last line printed.
    /// </summary>
    string LastPrinted() => printed.ToString().TrimEnd().Split('\n').Last();

    [Fact]
    public void Splash_caps_the_frame_rate_keeps_the_screen_awake_and_shows_the_AppLovin_interstitial()
    {
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Contains("AppLovin (YOUR_APPLOVIN_SDK_KEY): an interstitial would show", printed.ToString());
    }

    [Fact]
    public void Each_button_opens_its_scene_replay_restarts_the_level_and_the_privacy_page_opens()
    {
        // Each tap runs the button method at once, and the next frame's end builds the named
        // scene.
        foreach (var (button, scene) in new[] { ("Load_Menu_Level", "Menu"), ("Load_Levels_World", "Levels_Switching"),
            ("Load_Survial_Level", "Survival Level"), ("Load_Survial_Level_Two", "Survival Level Alien War"), ("Load_Stats_Level", "Stats") })
            Assert.StartsWith(scene + " t=", Play("tap " + button, "frames"));
        Load("Survival Level");
        // Walking forward, then waiting past the 2 s births, leaves two zombies for the replay to
        // clear.
        Assert.Contains("enemies 2", Play("axis Vertical 1", "frames 30", "axis Vertical 0", "frames 100"));
        string view = Play("tap Replay_Level", "frames 2");
        Assert.StartsWith("Survival Level t=", view);
        // A fresh build puts the player back at the origin with no enemies.
        Assert.Contains("player (0.0, 0.0, 0.0), enemies 0", view);
        Play("tap OpenPrivacyURL");
        Assert.Equal("page opened: http://studio.example/privacypolicy.html", LastPrinted());
    }

    [Fact]
    public void Level_one_loads_behind_the_progress_bar()
    {
        Load("Levels_Switching");
        Assert.Contains("ProgressBar 0.00", Play("tap Level_One_Async"));
        Assert.Contains("ProgressBar 0.30", Play("frames 2"));
        Assert.Contains("ProgressBar 0.60", Play("frames"));
        Assert.StartsWith("Survival Level t=", Play("frames"));
        Assert.Equal("0.9", LastPrinted().Trim());
    }

    [Fact]
    public void Levels_two_and_three_load_only_with_their_saved_kills()
    {
        // 499 reaches the lower threshold of 100 but not 500.
        PlayerPrefs.SetInt("TotalScore", 499);
        Load("Levels_Switching");
        string view = Play("tap Level_Three_Async", "frames 6");
        Assert.StartsWith("Levels_Switching", view);
        Assert.DoesNotContain("ProgressBar", view);
        Assert.StartsWith("Survival Level Alien War t=", Play("tap Level_Two_Async", "frames 6"));
    }

    [Fact]
    public void A_second_press_while_loading_starts_no_second_load()
    {
        Load("Levels_Switching");
        Play("tap Level_One_Async", "frames 2");
        // Still 0.30: the second tap did not restart the bar.
        Assert.Contains("ProgressBar 0.30", Play("tap Level_One_Async"));
    }

    [Fact]
    public void Each_lock_is_hidden_once_the_saved_kills_reach_it()
    {
        PlayerPrefs.SetInt("TotalScore", 100);
        // With 100 saved kills only Lock 500 stays shown; this scene has no Player and no
        // Animator, so the empty on: part is dropped and the panel list ends the line.
        Assert.EndsWith("shown: Lock 500", Load("Levels_Switching"));
    }

    [Fact]
    public void Stats_show_the_saved_total_and_best_kills()
    {
        PlayerPrefs.SetInt("TotalScore", 12);
        PlayerPrefs.SetInt("Highest_Score", 3);
        // Texts appear in creation order: total first, then best.
        Assert.Contains("Total kills \"12\" | Best kills \"3\"", Load("Stats"));
    }

    [Fact]
    public void The_HUD_restores_the_total_shows_the_Chartboost_ad_and_counts_this_levels_kills()
    {
        PlayerPrefs.SetInt("TotalScore", 7);
        // Load runs only two frames, well before the first zombie, so the HUD still shows no
        // kills.
        Assert.Contains("HUD \"Kills : 0\"", Load("CityWorld Level"));
        Assert.Equal(7, Zombies_Movement.TotalScore);
        Assert.Contains("Chartboost: an interstitial would show at Default", printed.ToString());
        Assert.Contains("HUD \"Kills : 1\"", KillOne());
    }

    [Fact]
    public void Leaving_a_level_saves_its_kills_as_the_best_when_higher()
    {
        Load("CityWorld Level");
        KillOne();
        Play("tap Load_Menu_Level", "frames");
        Assert.Equal(1, PlayerPrefs.GetInt("Highest_Score"));
    }

    [Fact]
    public void A_best_score_is_not_lowered()
    {
        PlayerPrefs.SetInt("Highest_Score", 5);
        Load("Survival Level");
        Play("tap Load_Menu_Level", "frames");
        Assert.Equal(5, PlayerPrefs.GetInt("Highest_Score"));
    }

    [Fact]
    public void A_zombie_takes_a_quarter_a_second_and_the_fourth_hit_ends_the_game_and_touch_look()
    {
        Load("CityWorld Level");
        KillOne();
        // BloodPanel shows in the same view where health first reads 0.75, a quarter gone after
        // one hit.
        Assert.Contains("BloodPanel", Until("HealthBar 0.75"));
        // After 50 more frames, under a second, no further quarter has been lost.
        Assert.Contains("HealthBar 0.75", Play("frames 50"));
        string view = Until("Lost");
        Assert.Contains("HealthBar 0.00", view);
        Assert.DoesNotContain("Contols", view);
        // A lost game sets the time scale to 0, so later frames add no game time.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("TotalScore"));
        Play("touch 1000 500 Began", "frames", "touch 1480 500 Moved", "frames");
        // After the loss, the drag leaves the view straight ahead along +z.
        Assert.Equal(1, Player.forward.z);
    }

    [Fact]
    public void The_player_looks_with_the_mouse_and_walks_forward_and_back_on_the_ground()
    {
        // A stale 5 must be reset to 0 when the level loads.
        Zombies_Movement.Score = 5;
        Load("Survival Level");
        Assert.Equal(0, Zombies_Movement.Score);
        Play("axis Mouse X 1", "axis Mouse Y 0.2", "frames 18", "axis Mouse X 0", "axis Mouse Y 0", "frames 5");
        Play("axis Vertical 1", "frames 60");
        // The mouse turn points the player mostly along +x, so a second of walking forward moves x
        // by about 9 while y stays on the ground.
        Assert.InRange(Player.position.x, 8.5, 9.5);
        Assert.Equal(0, Player.position.y);
        Assert.True(PlayerControllerMovement.state_Of_Player_Walking);
        Play("axis Vertical -1", "frames 60");
        // A second of walking back brings x down to between 4 and 5.5.
        Assert.InRange(Player.position.x, 4, 5.5);
        Assert.False(PlayerControllerMovement.state_Of_Player_Walking);
    }

    [Fact]
    public void With_touch_controls_only_the_stick_moves_and_mouse_look_is_off()
    {
        Game.Open(true);
        Load("Survival Level");
        // In touch mode, the keyboard axis and the mouse leave the player at the origin, facing
        // +z.
        Assert.Contains("player (0.0, 0.0, 0.0)", Play("axis Vertical 1", "axis Mouse X 1", "frames 30"));
        Assert.Equal(1, Player.forward.z);
        Play("stick 1", "frames 60");
        // The stick held at 1 for 60 frames, one second, carries the player about 10 units along
        // z.
        Assert.InRange(Player.position.z, 9.5, 10.5);
    }

    [Fact]
    public void A_drag_on_the_right_half_turns_the_view_within_its_pitch_and_the_left_half_does_not()
    {
        Game.Open(true);
        Load("Survival Level");
        // A drag that starts on the left half of the 1920-wide screen (x 100 < 960) turns nothing.
        Play("touch 100 1080 Began", "frames", "touch 580 0 Moved", "frames");
        Assert.Equal(1, Player.forward.z);
        // The same drag, started at x 1000 on the right half, turns the view; the forward vector
        // is checked to three decimals.
        Play("touch 1000 1080 Began", "frames", "touch 1480 0 Moved", "frames");
        Assert.Equal(0.5f * MathF.Sin(47.5f * MathF.PI / 180), Player.forward.x, 3);
        Assert.Equal(-MathF.Sin(MathF.PI / 3), Player.forward.y, 3);
    }

    [Fact]
    public void F_or_a_click_fires_a_bullet_from_the_muzzle_with_its_sound()
    {
        Load("Survival Level");
        Play("hold F", "frames", "release F");
        // AudioSource.Play prints the clip name and the volume to two decimals.
        Assert.Equal("sound: AK shot at volume 0.40", LastPrinted());
        Play("frames 29", "click", "frames");
        var bullets = Named("Bullet(Clone)");
        // The F shot and the click half a second later give two clones; the first has flown for
        // about half a second past the muzzle.
        Assert.Equal(2, bullets.Length);
        Assert.InRange(bullets[0].transform.position.z, 20, 30);
    }

    [Fact]
    public void Each_mode_ignores_the_other_modes_trigger()
    {
        Load("Survival Level");
        // With keyboard controls, the on-screen button method fires nothing.
        Play("tap Bullet_Shoot_Button_Down", "frames");
        Assert.Empty(Named("Bullet(Clone)"));
        Game.Open(true);
        Load("Survival Level");
        // With touch controls, F and the click fire nothing; only the button does.
        Play("hold F", "click", "frames 2", "release F");
        Assert.Empty(Named("Bullet(Clone)"));
        Play("tap Bullet_Shoot_Button_Down", "frames");
        Assert.Single(Named("Bullet(Clone)"));
    }

    [Fact]
    public void Shots_come_at_most_every_0_3_seconds()
    {
        Load("Survival Level");
        Play("hold F", "frames 60", "release F");
        // Holding F for 60 frames, one second, fires at 0, 0.3, 0.6 and 0.9 s: four bullets.
        Assert.Equal(4, Named("Bullet(Clone)").Length);
    }

    [Fact]
    public void The_gun_animates_walking_and_shooting_and_each_footstep_plays_its_clip()
    {
        Load("Survival Level");
        // The line ends with on: Gun_Walk because no other Animator bool is set and no part
        // follows the on: list.
        Assert.EndsWith("on: Gun_Walk", Play("axis Vertical 1", "frames 10"));
        Assert.Contains("on: Gun_Shoot", Play("axis Vertical 0", "frames 10", "hold F", "frames"));
        foreach (var (step, clip) in new[] { ("RightFirstLegSource", "Right step 1"), ("LeftLegFirstSource", "Left step 1"),
            ("RightSecondLegSource", "Right step 2"), ("LeftSecondLegSource", "Left step 2") })
        {
            // Each footstep method plays its own one of the four clips given in Level.
            Play("tap " + step);
            Assert.StartsWith("sound: " + clip + " at volume", LastPrinted());
        }
    }

    [Fact]
    public void A_shot_shows_flares_at_the_muzzle_for_a_tenth_of_a_second_and_the_crosshair_target()
    {
        Load("Survival Level");
        // The crosshair's target bool is on right after a shot.
        Assert.EndsWith("target", Play("hold F", "frames 3", "release F"));
        Assert.NotEmpty(Named("Flare(Clone)"));
        // Flares appear at the muzzle, 1.5 units ahead of the unmoved player.
        Assert.All(Named("Flare(Clone)"), f => Assert.Equal(1.5f, f.transform.position.z));
        // 15 frames, a quarter second, later the flares and the target are gone.
        Assert.DoesNotContain("target", Play("frames 15"));
        Assert.Empty(Named("Flare(Clone)"));
    }

    [Fact]
    public void Spawners_bear_a_zombie_every_15_seconds_from_2()
    {
        Load("Survival Level");
        // Counting from the level's Start, 115 frames are 1.92 s, before the 2 s births; 10 more
        // pass 2 s, one zombie per spawner.
        Assert.Contains("enemies 0", Play("frames 115"));
        Assert.Contains("enemies 2", Play("frames 10"));
        // 880 more frames end at 16.75 s, before the next births at 17 s; 30 more pass that time.
        Assert.Contains("enemies 2", Play("frames 880"));
        Assert.Contains("enemies 4", Play("frames 30"));
    }

    [Fact]
    public void A_spawner_waits_while_the_player_is_near_or_20_enemies_exist()
    {
        Load("Survival Level");
        // Walking forward for 1.5 s brings the player within 120 units of the spawner at z = 130,
        // so only the one at x = 130 bears a zombie.
        Assert.Contains("enemies 1", Play("axis Vertical 1", "frames 90", "axis Vertical 0", "frames 40"));
        // Nineteen plain Enemys-tagged objects plus that zombie make 20, so 900 frames, 15 s, pass
        // with no birth.
        for (int i = 0; i < 19; i++) new GameObject("Enemy") { tag = "Enemys" };
        Assert.Contains("enemies 20", Play("frames 900"));
    }

    [Fact]
    public void Zombies_walk_to_the_player_and_a_bullet_kills_one()
    {
        PlayerPrefs.SetInt("TotalScore", 10);
        Load("CityWorld Level");
        // Of the two zombies born at 2 s, the one ahead is shot, leaving the one from (50, 0, 0).
        Assert.Contains("enemies 1", KillOne());
        Assert.Equal(1, Zombies_Movement.Score);
        Assert.Equal(11, Zombies_Movement.TotalScore);
        // That zombie has walked from x = 50 toward the player.
        Assert.InRange(GameObject.FindGameObjectWithTag("Enemys").transform.position.x, 40, 47);
    }

    [Fact]
    public void Key_A_slows_time_for_2_seconds_of_game_time()
    {
        Load("Survival Level");
        // Each frame at timeScale 0.3 adds 0.005 s of game time.
        Assert.Contains("SlowMotionPanel", Play("hold A", "frames 2", "release A"));
        Assert.Equal(0.3f, Time.timeScale);
        // 380 frames at 0.005 s make 1.9 s, still short of 2 s; 30 more, 0.15 s, pass it.
        Assert.Contains("SlowMotionPanel", Play("frames 380"));
        Assert.DoesNotContain("SlowMotionPanel", Play("frames 30"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void The_slow_motion_button_starts_it_again_once_time_is_normal()
    {
        Load("Survival Level");
        // 410 frames at 0.005 s, 2.05 s of game time, end the first slow motion.
        Play("tap slowMotion_Btn", "frames 410");
        Assert.Equal(1, Time.timeScale);
        Play("tap slowMotion_Btn");
        Assert.Equal(0.3f, Time.timeScale);
    }
}
