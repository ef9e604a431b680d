// One test a job of shared/JOBS.md, played through the example's scenes and typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each test drives the game only through Play's typed commands ("load", "wait", "click", "key",
/// "tilt", "focus", "show", "release"), touches and lookups by object name. Each then checks
/// PlayerPrefs, scene indices, texts and object states. Most tests begin with Play.Fresh or
/// Play.Start, so each one sets up its own state and expected numbers instead of relying on an
/// earlier test.
/// </summary>
public class Jobs
{
    /// <summary>
    /// Reads a button's interactable flag by object name. This checks whether the shop or menu has
    /// switched the button off, which is a different thing from whether the object is active.
    /// </summary>
    static bool On(string button)
    {
        return Play.Find(button).GetComponent<Button>().interactable;
    }

    /// <summary>
    /// The expected sprite name depends only on the language given: English gives "Preview EN" and
    /// Ukrainian gives "Preview RU", as the two rows show.
    /// </summary>
    [Theory]
    [InlineData(SystemLanguage.English, "Preview EN")]
    [InlineData(SystemLanguage.Ukrainian, "Preview RU")]
    public void Job01_SplashPreviewByLanguageThenMenu(SystemLanguage language, string preview)
    {
        Play.Fresh();
        Engine.Language = language;
        // 3.9 seconds is just short of the scene change: the splash must still be showing with
        // scene 0 loaded. Another 0.2 seconds, 4.1 in all, must find scene 1 loaded.
        Play.Run("load 0", "wait 3.9");
        Assert.Equal(preview, Play.Find("Splash").GetComponent<Image>().sprite.name);
        Assert.Equal(0, Application.loadedLevel);
        Play.Run("wait 0.2");
        Assert.Equal(1, Application.loadedLevel);
    }

    /// <summary>
    /// Brackets the seven-second mark on the splash. Up to 6.9 seconds the output must not name
    /// 'Game'; by 7.1 seconds it must contain the error for that scene.
    /// </summary>
    [Fact]
    public void Job02_SplashAsksForGameAfterSevenSeconds()
    {
        Play.Fresh();
        Assert.DoesNotContain("'Game'", Play.Run("load 0", "wait 6.9"));
        Assert.Contains("Error: Scene 'Game' couldn't be loaded", Play.Run("wait 0.2"));
    }

    [Fact]
    public void Job03_SignInShowsPlayerOrWarnsAndOutlivesLoads()
    {
        Play.Fresh();
        // The player name comes from the GPG_PLAYER environment variable. The variable is cleared
        // right after the run and before any assert, so a failing assert cannot leave it set for
        // later tests.
        Environment.SetEnvironmentVariable("GPG_PLAYER", "Ace");
        // Loading scene 1 after sign-in shows the name survives a scene load, which is the
        // "outlives loads" part of the test name.
        string output = Play.Run("load 0", "wait 0.1", "load 1");
        Environment.SetEnvironmentVariable("GPG_PLAYER", null);
        Assert.DoesNotContain("Failed", output);
        Assert.Equal("Ace", Play.Text("Player Name"));

        // Without the variable, sign-in fails. The output must carry the warning, and the label
        // keeps its "Signing in" text.
        Play.Fresh();
        Assert.Contains("Warning: Failed to sign in with Google Play Games.", Play.Run("load 0", "wait 0.1"));
        Assert.Equal("Signing in", Play.Text("Player Name"));
    }

    /// <summary>
    /// The four keys hold tagged strings. After the first menu load, each must equal the seed
    /// shown.
    /// </summary>
    [Fact]
    public void Job04_FirstStartSeedsOnceAndKeepsProgress()
    {
        Play.Fresh();
        Play.Run("load 1", "wait 0.1");
        Assert.Equal("<3><10><50><5>", PlayerPrefs.GetString("Armor"));
        Assert.Equal("<1><5><150><3>", PlayerPrefs.GetString("MainGun"));
        Assert.Equal("<0><4><250><3>", PlayerPrefs.GetString("Defenders"));
        Assert.Equal("<0><5><500><2>", PlayerPrefs.GetString("Drones"));
        // A changed first field, 3 to 6, must survive a second menu load, so seeding happens only
        // once.
        PlayerPrefs.SetString("Armor", "<6><10><50><5>");
        Play.Run("load 1", "wait 0.1");
        Assert.Equal("<6><10><50><5>", PlayerPrefs.GetString("Armor"));
    }

    [Fact]
    public void Job05_UpgradeShopBuysAndTurnsButtonsOff()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("Coins", 1000);
        PlayerPrefs.SetString("Drones", "<5><5><500><2>");
        // Clicked right after the load: the menu's Starts, FirstStart's seeding among them, come first.
        Play.Run("load 1", "click Shop");
        Assert.Equal("Level:3", Play.Text("Armor Level"));
        Assert.Equal("1000", Play.Text("Armor Price"));
        Assert.True(On("Buy MainGun"));
        Assert.Equal("Level:MAX", Play.Text("Drones Level"));
        Assert.Equal("", Play.Text("Drones Price"));
        Assert.False(On("Buy Drones"));

        // Buying Armor at 1000 with 1000 coins leaves 0. The level goes from 3 to 4, the price
        // from 1000 to 1250, and with no coins both Armor and MainGun buttons turn off.
        Play.Run("click Buy Armor");
        Assert.Equal("<4><10><50><5>", PlayerPrefs.GetString("Armor"));
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("Level:4", Play.Text("Armor Level"));
        Assert.Equal("1250", Play.Text("Armor Price"));
        Assert.False(On("Buy Armor"));
        Assert.False(On("Buy MainGun"));
    }

    [Fact]
    public void Job06_CoinsTextOnEnableAndAfterPurchase()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("Coins", 800);
        Play.Run("load 1", "wait 0.1", "click Shop");
        Assert.Equal("800", Play.Text("Coins"));
        Play.Run("click Buy Defenders");
        Assert.Equal("50", Play.Text("Coins"));
    }

    [Fact]
    public void Job07_ProfileShowsTotals()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("TotalCoins", 5000);
        PlayerPrefs.SetInt("Kills", 42);
        // Four wins from the start leave 0.049999997, not 0.05.
        PlayerPrefs.SetFloat("Difficulty", 0.04f + 0.01f);
        Play.Run("load 1", "click Profile");
        Assert.Equal("5000", Play.Text("Profile TotalCoins"));
        Assert.Equal("42", Play.Text("Profile Destroyed"));
        Assert.Equal("5%", Play.Text("Profile Completed"));
    }

    [Fact]
    public void Job08_MusicSoundVibrationSwitches()
    {
        Play.Fresh();
        // Before any click, each switch shows its "Off" button greyed and nothing is muted.
        // Clicking the Off buttons stores 0 under OST, SFX and Vibration.
        string before = Play.Run("load 1", "wait 0.1", "show");
        Assert.Contains("Music Off: Off (grey)", before);
        Assert.DoesNotContain("Music muted", before);
        string after = Play.Run("click Music Off", "click Sound Off", "click Vibration Off", "show");
        Assert.Equal(0, PlayerPrefs.GetInt("OST"));
        Assert.Equal(0, PlayerPrefs.GetInt("SFX"));
        Assert.Equal(0, PlayerPrefs.GetInt("Vibration"));
        Assert.Contains("Music On: On (grey)", after);
        Assert.Contains("Sound On: On (grey)", after);
        Assert.Contains("Vibration On: On (grey)", after);
        Assert.Contains("Music muted", after);
        Assert.Contains("Sound muted", after);

        // The level's sounds follow the switch too.
        PlayerPrefs.SetInt("ControlsSelected", 1);
        string level = Play.Run("click Test Level", "wait 4.5", "show");
        Assert.Contains("Player Ammo(Clone) muted", level);
        Assert.Contains("Coin muted", level);
        Assert.Contains("Overdrive Drop muted", level);
        // With vibration off, reaching the obstacle must log no Handheld.Vibrate call, though the
        // hit still costs a life (3 down to 2, as in Job19).
        Assert.DoesNotContain("Handheld.Vibrate", Play.Reach("Obstacle"));
        Assert.Equal(2, Play.Find("Player").GetComponent<Health>().health);
    }

    [Fact]
    public void Job09_ControlSchemeSavedAndShown()
    {
        Play.Fresh();
        Assert.Contains("Relative: Relative (grey)", Play.Run("load 1", "wait 0.1", "show"));
        string shown = Play.Run("click Relative", "show");
        Assert.Equal(1, PlayerPrefs.GetInt("ControlType"));
        Assert.Contains("Absolute: Absolute (grey)", shown);
        Assert.DoesNotContain("Relative: Relative (grey)", shown);
    }

    [Fact]
    public void Job10_CheatWindowsMoveCoinsAndDifficulty()
    {
        Play.Fresh();
        // Coins go +1000, +1000, -1000 to end at 1000, while TotalCoins ends at 1000 as well, not
        // 2000. One +0.01 gives 0.02, so the fresh difficulty seen here is 0.01.
        Play.Run("load 1", "wait 0.1", "click Coins +1000", "click Coins +1000", "click Coins -1000", "click Difficulty +0.01");
        Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(0.02f, PlayerPrefs.GetFloat("Difficulty"), 4);
        // 0.995 + 0.01 would be 1.005, but the stored value must be exactly 1. A step down from
        // there gives 0.99 to four places.
        PlayerPrefs.SetFloat("Difficulty", 0.995f);
        Play.Run("click Difficulty +0.01");
        Assert.Equal(1f, PlayerPrefs.GetFloat("Difficulty"));
        Play.Run("click Difficulty -0.01");
        Assert.Equal(0.99f, PlayerPrefs.GetFloat("Difficulty"), 4);
    }

    [Fact]
    public void Job11_LaunchAndLoadButtons()
    {
        Play.Fresh();
        Play.Run("load 1", "wait 0.1", "click Test Level");
        Assert.Equal(2, Application.loadedLevel);
        Play.Run("load 1", "wait 0.1");
        // timeScale is forced to 0 before the click, so the assert that it is 1 in scene 3 proves
        // loading the waves level restores normal time.
        Time.timeScale = 0;
        Play.Run("click Waves Level");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);

        // After Launch and one second, the flame exists and both ship and camera have moved right.
        // The ship is scaled above 0.6 and the camera has zoomed in below size 4. Three more
        // seconds later, scene 2 is loaded.
        Play.Run("load 1", "wait 0.1", "click Launch", "wait 1");
        Transform ship = Play.Find("Hangar Ship").transform;
        Assert.NotNull(Play.Find("Flame"));
        Assert.True(ship.position.x > 1 && ship.localScale.x > 0.6f);
        Assert.True(Camera.main.transform.position.x > 1 && Camera.main.orthographicSize < 4);
        Play.Run("wait 3");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Job12_HangarTrafficComesAgainAndPlanesTilt()
    {
        Play.Fresh();
        Play.Run("load 1");
        // 120 waits of 0.25 seconds cover 30 seconds. The set holds object references, so at least
        // two Silhouette instances, and at least two car or truck instances, means traffic
        // appeared more than once.
        var seen = new HashSet<GameObject>();
        for (int i = 0; i < 120; i++)
        {
            Play.Run("wait 0.25");
            seen.UnionWith(new[] { "Silhouette(Clone)", "Car(Clone)", "Truck(Clone)" }.Select(Play.Find).Where(g => g != null));
        }
        Assert.True(seen.Count(g => g.name == "Silhouette(Clone)") >= 2);
        Assert.True(seen.Count(g => g.name != "Silhouette(Clone)") >= 2);

        // After tilting by 0.5 for two seconds, the near plane must shift past 3 units. The far
        // plane must shift more than 1.9 times as far.
        Play.Run("tilt 0.5", "wait 2");
        float near = ((RectTransform)Play.Find("Hangar Plane 1").transform).anchoredPosition.x;
        float far = ((RectTransform)Play.Find("Hangar Plane 2").transform).anchoredPosition.x;
        Assert.True(near > 3 && far > near * 1.9f);
    }

    [Fact]
    public void Job13_ExitBackUrlBackgroundsAndTitle()
    {
        Play.Fresh();
        Play.Run("load 1");
        // Right after the menu loads, the title does not yet read "STAR SHOOTER"; it only does
        // after the animation. That is why the toggle below happens mid-way.
        Assert.NotEqual("STAR SHOOTER", Play.Text("Title"));
        // Switched off and on mid-animation, it still reveals the real line.
        GameObject title = Play.Find("Title");
        Play.Run("wait 0.1");
        title.SetActive(false);
        title.SetActive(true);
        // Escape plus 0.04 seconds opens the exit window, and "Exit No" removes it again.
        Play.Run("wait 1", "key escape", "wait 0.04");
        Assert.Equal("STAR SHOOTER", Play.Text("Title"));
        Assert.NotNull(Play.Find("Exit Window"));
        Play.Run("click Exit No");
        Assert.Null(Play.Find("Exit Window"));

        // Rate Us must log an OpenURL call to the Play Store address.
        Assert.Contains("Application.OpenURL: https://play.google.com/store", Play.Run("click Rate Us"));
        // One click shows Hangar 2, and three clicks in all return to Hangar 1. So the backgrounds
        // cycle with a period of three.
        Play.Run("click Change Background");
        Assert.Equal("Hangar 2", Play.Find("Background").GetComponent<SpriteRenderer>().sprite.name);
        Play.Run("click Change Background", "click Change Background");
        Assert.Equal("Hangar 1", Play.Find("Background").GetComponent<SpriteRenderer>().sprite.name);

        Play.Run("key escape", "wait 0.04", "click Exit Yes");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void Job14_LevelStartPromptIntroThenWaves()
    {
        // 0.049999997 from Job07 again. With it, the level must report 35 waves left and the intro
        // text "Mission.6.Start".
        Play.Start(0.04f + 0.01f);
        // ControlsSelected 0 makes the level open the Control Select prompt and wait in the
        // initializing state until a scheme is picked.
        PlayerPrefs.SetInt("ControlsSelected", 0);
        Play.Run("wait 0.1");
        Assert.Equal(35, Play.Level.GetWavesLeft());
        Assert.NotNull(Play.Find("Control Select"));
        Assert.Equal(Level.LevelStates.initializing, Play.Level.State);

        // Picking Relative stores both ControlsSelected 1 and ControlType 1. After 1.6 seconds the
        // prompt is gone and the intro shows; two seconds later the waves state begins.
        Play.Run("click Relative", "wait 1.6");
        Assert.Null(Play.Find("Control Select"));
        Assert.Equal(1, PlayerPrefs.GetInt("ControlsSelected"));
        Assert.Equal(1, PlayerPrefs.GetInt("ControlType"));
        Assert.Equal("Mission.6.Start", Play.Text("Intro Text"));
        Play.Run("wait 2");
        Assert.Null(Play.Find("Intro Text"));
        Assert.Equal(Level.LevelStates.waves, Play.Level.State);
        // The ship already follows the relative scheme: a far touch does not pull it.
        Play.Touch(5, 3);
        Play.Run("wait 1");
        // A relative scheme moves the ship by finger motion, not toward the finger. So a touch at
        // x 5 with no movement leaves the ship left of -5.
        Assert.True(Play.Find("Player").transform.position.x < -5);

        // Reloading scene 2 now that ControlsSelected is 1 skips the prompt, and the level starts
        // in the start state.
        Play.Run("load 2", "wait 0.1");
        Assert.Null(Play.Find("Control Select"));
        Assert.Equal(Level.LevelStates.start, Play.Level.State);
    }

    [Fact]
    public void Job15_SpawnerFormationsCountedThenBoss()
    {
        Play.Start(0.01f, 3);
        Play.Run("wait 7");
        Level level = Play.Level;
        // Enemies spawn in formations of three here, so the spawned count is a positive multiple
        // of 3. Every spawned enemy not yet destroyed must still exist as an Enemy object.
        Assert.True(level.enemiesSpawned > 0 && level.enemiesSpawned % 3 == 0);
        Assert.Equal(level.enemiesSpawned - level.enemiesDestroyed, Object.FindObjectsOfType<Enemy>().Length);
        // Up to 80 waits of 0.5 seconds, 40 seconds in all, for the waves to end. The loop stops
        // early once the state leaves waves.
        for (int i = 0; i < 80 && level.State == Level.LevelStates.waves; i++)
        {
            Play.Run("wait 0.5");
        }
        Assert.Equal(Level.LevelStates.boss, level.State);
        Assert.Equal(0, level.wavesLeft);
        // After the waves, every spawned enemy but one counts as destroyed, and the gate boss has
        // appeared.
        Assert.Equal(level.enemiesSpawned - 1, level.enemiesDestroyed);
        Assert.NotNull(Play.Find("Gate(Clone)"));
    }

    [Fact]
    public void Job16_EnemiesChargeFireEscapeAndScale()
    {
        Play.Start(0.1f, 0, 10);
        bool charged = false, fired = false, laser = false;
        string shown = "";
        // 200 rounds of 0.2 seconds, 40 seconds in all. Each round records whether a charge-up, an
        // enemy bullet or a laser segment exists at that moment, so each only has to appear once.
        for (int i = 0; i < 200; i++)
        {
            shown += Play.Run("wait 0.2", "show");
            charged |= Play.Find("Build Up(Clone)") != null;
            fired |= Play.Find("Enemy Bullet(Clone)") != null;
            laser |= Play.Find("Laser Middle(Clone)") != null;
        }
        Assert.True(charged);
        Assert.True(fired);
        Assert.True(laser);
        // The \r characters are removed before the search, so the "health 4" line matches whatever
        // line ending the output uses.
        Assert.Contains("Fighter(Clone) health 4\n", shown.Replace("\r", ""));
        Assert.True(Play.Level.enemiesDestroyed > PlayerPrefs.GetInt("Kills"));

        // The laser ends at the obstacle in its path.
        Play.Start();
        Play.Run("wait 0.1");
        // A fighter from the spawner's list is placed at (7, 3) with its laser turret switched on.
        // Its laser then reaches left toward the obstacle.
        GameObject ship = Object.Instantiate(Object.FindObjectOfType<EnemySpawner>().fighters[1], new Vector3(7, 3, 0), Quaternion.identity);
        Laser_Turret_Control turret = ship.GetComponentInChildren<Laser_Turret_Control>();
        turret.startLaser = true;
        Play.Run("wait 1");
        // gap is the distance from the turret to the obstacle's right edge. The laser's middle
        // segment must have an x scale of minus that gap, within one decimal.
        float gap = turret.transform.position.x - Play.Find("Obstacle").GetComponent<Collider2D>().bounds.max.x;
        Assert.Equal(-gap, Play.Find("Laser Middle(Clone)").transform.localScale.x, 1);
    }

    [Fact]
    public void Job17_PlayerMovesFiresAndEscorts()
    {
        Play.Start(mainGun: 3);
        Play.Run("wait 1");
        Transform player = Play.Find("Player").transform, defender = Play.Find("Defender").transform;
        // One second in, no player shot exists yet. Blaster 3 is present and Blaster 4 is not,
        // which matches the mainGun value of 3 passed in.
        Assert.Null(Play.Find("Player Ammo(Clone)"));
        Assert.NotNull(Play.Find("Blaster 3"));
        Assert.Null(Play.Find("Blaster 4"));
        // The defender's angle around the player. Adding 360 before the modulo keeps the change
        // positive when the angle wraps past ±180, so a 0.1-second step must turn it 20 to 40
        // degrees.
        Func<float> angle = () => Mathf.Atan2(defender.position.y - player.position.y, defender.position.x - player.position.x) * Mathf.Rad2Deg;
        float before = angle();
        Play.Run("wait 0.1");
        Assert.InRange((angle() - before + 360) % 360, 20, 40);

        Play.Run("wait 3");
        Assert.NotNull(Play.Find("Player Ammo(Clone)"));
        Play.Touch(0, 3);
        Play.Run("wait 1");
        // With the default absolute scheme, a touch at (0, 3) must bring the ship to within 0.1 of
        // (1, 3), and the drone must stay within 0.5 of the ship.
        Assert.True((player.position - new Vector3(1, 3, 0)).magnitude < 0.1f);
        Assert.True((Play.Find("Drone").transform.position - player.position).magnitude < 0.5f);

        Play.Start(controls: 1);
        Play.Run("wait 4");
        // Under the relative scheme, moving the finger half a unit right after a first touch must
        // leave the ship at x -5, to one decimal.
        Play.Touch(5, 3);
        Play.Run("wait 0.1");
        Play.Touch(5.5f, 3);
        Play.Run("wait 1");
        Assert.Equal(-5f, Play.Find("Player").transform.position.x, 1);

        // A new touch whose press frame has no physics step (frames shorter than the step) moves
        // nothing until the finger moves.
        Vector3 still = Play.Find("Player").transform.position;
        Play.Run("release", "wait 0.1");
        // Halving timeScale makes frames shorter than the physics step, which sets up the case
        // described above.
        Time.timeScale = 0.5f;
        Play.Touch(-5, -3);
        Play.Run("wait 0.5");
        Assert.True((Play.Find("Player").transform.position - still).magnitude < 0.1f);

        // A burst of three fires three shots from each turret (the turret and one blaster).
        Play.Start();
        foreach (Turret_Control turret in Object.FindObjectsOfType<Turret_Control>())
        {
            // Every turret fires three shots a burst at RoF 10. After 4.5 seconds, two turrets
            // with one burst each give the 6 shots counted.
            turret.ammoPerShot = 3;
            turret.RoF = 10;
        }
        Play.Run("wait 4.5");
        Assert.Equal(6, Play.Count("Player Ammo(Clone)"));
    }

    [Fact]
    public void Job18_KillsScoreAndKillAchievement()
    {
        Play.Start();
        PlayerPrefs.SetInt("Kills", 999);
        string output = "";
        // Kills starts at 999, and the loop waits in 0.1-second steps, up to 20 seconds, for the
        // first kill. That kill reaches 1000 and must report the 1000-kill achievement at 100.
        for (int i = 0; i < 200 && PlayerPrefs.GetInt("Kills") == 999; i++)
        {
            output += Play.Run("wait 0.1");
        }
        Assert.Equal(1000, PlayerPrefs.GetInt("Kills"));
        Assert.Contains("Achievement ACHIEVEMENT_ID_KILLS_1000: 100", output);
        // One kill must score 100, shown padded to seven digits.
        Assert.Equal("0000100", Play.Text("Score"));
        Assert.NotNull(Play.Find("Hit Effect(Clone)"));
        // The shot that hit stays until its hit sound has played.
        Assert.Contains(Object.FindObjectsOfType<AudioSource>(), s => s.clip != null && s.clip.name == "Hit" && s.isPlaying);
        Play.Run("wait 0.5");
        // Each hit effect's clip has ended it.
        Assert.Equal(0, Play.Count("Hit Effect(Clone)"));
    }

    [Fact]
    public void Job19_PlayerHitCostsLifeBlinksAndVibrates()
    {
        Play.Start();
        // Reaching the obstacle must cost one of three lives, leave two life icons and vibrate.
        // The ship then turns half transparent with its collider off, and two seconds later the
        // collider is on again.
        string output = Play.Run("wait 4") + Play.Reach("Obstacle");
        GameObject player = Play.Find("Player");
        Assert.Equal(2, player.GetComponent<Health>().health);
        Assert.Equal(2, Play.Count("Life(Clone)"));
        Assert.Contains("Handheld.Vibrate", output);
        Assert.False(player.GetComponent<Collider2D>().enabled);
        Assert.Equal(0.5f, player.GetComponent<SpriteRenderer>().color.a);
        Play.Run("wait 2");
        Assert.True(player.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void Job20_PickupsCoinFireblastPlasmaOverdrive()
    {
        Play.Start();
        Play.Run("wait 4");
        // Each pickup is reached in turn. A coin adds 1 to both Coins and TotalCoins, and
        // Fireblast shows 20 of its shots.
        Play.Reach("Coin");
        Assert.Equal(1, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalCoins"));
        Play.Reach("Fireblast Drop");
        Assert.Equal("Fireblast", Play.Text("Notification"));
        Assert.Equal(20, Play.Count("Fireblast - Ammo(Clone)"));
        Play.Reach("Plasma Spiral Drop");
        Play.Run("wait 1");
        Assert.Equal("Plasma_Spiral", Play.Text("Notification"));
        // One second after Plasma Spiral, 70 to 80 Fireblast shots exist, a range since the exact
        // count depends on timing.
        Assert.InRange(Play.Count("Fireblast - Ammo(Clone)"), 70, 80);
        Play.Reach("Overdrive Drop");
        Assert.Equal("Overdrive", Play.Text("Notification"));
        Assert.NotNull(Play.Find("Overdrive Ammo(Clone)"));
        // Overdrive lasts less than 11 seconds: after that its ammo is gone and the normal player
        // ammo is back.
        Play.Run("wait 11");
        Assert.Null(Play.Find("Overdrive Ammo(Clone)"));
        Assert.NotNull(Play.Find("Player Ammo(Clone)"));

        // An Overdrive that runs out after the waves have ended brings no fire back.
        Play.Start();
        Play.Run("wait 4");
        Play.Reach("Overdrive Drop");
        Play.Run("wait 2");
        Assert.Equal("Overdrive", Play.Text("Notification"));
        // The state is forced to end while Overdrive is running, so when Overdrive runs out no
        // normal fire may come back.
        Play.Level.State = Level.LevelStates.end;
        Play.Run("wait 11");
        Assert.Null(Play.Find("Player Ammo(Clone)"));
    }

    [Fact]
    public void Job21_GateBossEntersCyclesDropsShieldAndDies()
    {
        Play.Start(0.01f, 1, 10);
        // Holding the ship at (0, 4) during the waves. The loop then waits up to 20 seconds for
        // the gate.
        Play.Touch(0, 4);
        for (int i = 0; i < 40 && Play.Find("Gate(Clone)") == null; i++)
        {
            Play.Run("wait 0.5");
        }
        GameObject gate = Play.Find("Gate(Clone)");
        // The gate first appears right of x 9. Eight seconds later it has stopped at x 3.56 to one
        // decimal, in its turret-fire phase, and 25 seconds after that it is in the reactor-fire
        // phase.
        Assert.True(gate.transform.position.x > 9);
        Play.Run("wait 8");
        Assert.Equal(3.56f, gate.transform.position.x, 1);
        Assert.Equal(Gate.Phase.TurretFire, gate.GetComponent<Gate>().phase);
        Play.Run("wait 25");
        Assert.Equal(Gate.Phase.ReactorFire, gate.GetComponent<Gate>().phase);

        // Two seconds at y 1.5, two at y -1.5, then y 4. Afterwards the shield and the top reactor
        // are gone, and nine seconds later both are back.
        Play.Touch(-5, 1.5f);
        Play.Run("wait 2");
        Play.Touch(-5, -1.5f);
        Play.Run("wait 2");
        Play.Touch(-5, 4);
        Play.Run("wait 0.5");
        Assert.Null(Play.Find("Shield"));
        Assert.Null(Play.Find("Reactor Top"));
        Play.Run("wait 9");
        Assert.NotNull(Play.Find("Shield"));
        Assert.NotNull(Play.Find("Reactor Top"));

        // The shield stops fire on the core; once it is down again the core takes it.
        Health core = gate.GetComponent<Health>();
        // While the shield is up, two seconds of fire on the centre line must leave the core's
        // health unchanged. Only after the two reactor positions are worked again does the core
        // take damage.
        float full = core.health;
        Play.Touch(-5, 0);
        Play.Run("wait 2");
        Assert.Equal(full, core.health);
        Play.Touch(-5, 1.5f);
        Play.Run("wait 2");
        Play.Touch(-5, -1.5f);
        Play.Run("wait 2");
        Play.Touch(-5, 0);
        // Up to 10 seconds for the end state. The gate is then inactive and the result reads
        // Mission.2.Complete.
        for (int i = 0; i < 20 && Play.Level.State != Level.LevelStates.end; i++)
        {
            Play.Run("wait 0.5");
        }
        Assert.False(gate.activeSelf);
        Assert.Equal("Mission.2.Complete", Play.Text("Finish State"));
    }

    [Fact]
    public void Job22_FinishCompleteOrFailed()
    {
        // Wins reach 0.24000004, which one more win does not take to 0.25f exactly.
        Play.Start(0.24000004f, 1);
        string output = "";
        // Up to 400 steps of 0.1 seconds, 40 seconds, for the gate to appear. Play.Out captures
        // what the 1000-damage call logs, so it joins the output too.
        for (int i = 0; i < 400 && Play.Find("Gate(Clone)") == null; i++)
        {
            output += Play.Run("wait 0.1");
        }
        // The fight is job 21's; here the core takes a killing blow.
        output += Play.Out(() => Play.Find("Gate(Clone)").GetComponent<Health>().TakeDamage(1000)) + Play.Run("wait 0.1");
        // A win adds 0.01, so 0.24000004 becomes 0.25 to four places, and the result names mission
        // 25. The win also reports both achievements, and the defender and drone survive.
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("Difficulty"), 4);
        Assert.Contains("Achievement achievement_comrade: 100", output);
        Assert.Contains("Achievement achievement_born_survivor: 100", output);
        Assert.Equal("Mission.25.Complete", Play.Text("Finish State"));
        Assert.NotNull(Play.Find("Defender"));
        Assert.NotNull(Play.Find("Drone"));
        // Statistics is gone by 1.8 seconds. By 2.2 seconds the button reads Next with no
        // interstitial yet, and the ad is shown within the next two seconds.
        output = Play.Run("wait 1.8");
        Assert.Null(Play.Find("Statistics"));
        output += Play.Run("wait 0.4");
        Assert.Equal("Next", Play.Text("Next"));
        Assert.DoesNotContain("Interstitial", output);
        Assert.Contains("Interstitial ad 1: shown", Play.Run("wait 2"));

        // A lost run: hitting the obstacle with only one life fails mission 6. The button reads
        // Restart, the escorts are gone, and Difficulty stays exactly at its starting value.
        Play.Start(0.04f + 0.01f, 0, 1);
        Play.Run("wait 4");
        Play.Reach("Obstacle");
        Play.Run("wait 2");
        Assert.Equal("Mission.6.Fail", Play.Text("Finish State"));
        Assert.Equal("Restart", Play.Text("Next"));
        Assert.Null(Play.Find("Defender"));
        Assert.Null(Play.Find("Drone"));
        Assert.Equal(0.04f + 0.01f, PlayerPrefs.GetFloat("Difficulty"));
    }

    [Fact]
    public void Job23_PauseResumeRestartMenu()
    {
        Play.Start();
        // Escape at half a second, and losing focus then, both leave time running and no pause
        // panel. After four more seconds losing focus does pause, and Resume undoes it.
        Play.Run("wait 0.5", "key escape", "wait 0.1", "focus off");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Play.Find("Pause Panel"));
        Play.Run("focus on", "wait 4", "focus off");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Play.Find("Pause Panel"));
        Play.Run("focus on", "click Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Play.Find("Pause Panel"));
        // Escape now pauses within 0.02 seconds, unlike at the start of the level.
        Play.Run("key escape", "wait 0.02");
        Assert.Equal(0, Time.timeScale);

        Level before = Play.Level;
        // Restart must resume time and load scene 2 again with a new Level object. Pause then Main
        // Menu returns to scene 1, again with time at 1.
        Play.Run("click Restart", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.NotSame(before, Play.Level);
        Assert.Equal(2, Application.loadedLevel);
        Play.Run("wait 4", "click Pause", "click Main Menu");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Job24_SurroundingsScrollTurnAndGo()
    {
        Play.Start();
        GameObject tile = Play.Find("Background Tile"), obstacle = Play.Find("Obstacle");
        Play.Run("wait 1");
        // After one second, at least two background tiles exist. The first tile has reached x -2,
        // the obstacle has turned to 30 degrees, the level area is at x 0.5, and the obstacle's
        // trail is on the Ammo layer.
        Assert.True(Play.Count("Background Tile") >= 2);
        Assert.Equal(-2f, tile.transform.position.x, 1);
        Assert.Equal(30f, obstacle.transform.eulerAngles.z, 0);
        Assert.Equal(0.5f, Play.Find("Level Area").transform.position.x, 1);
        Assert.Equal("Ammo", obstacle.GetComponent<TrailRenderer>().sortingLayerName);
        // The obstacle still exists at 10.5 seconds and is gone by 12. The first tile is destroyed
        // by 21 seconds, and the explosion is drawn on the Ships layer.
        Play.Run("wait 9.5");
        Assert.NotNull(Play.Find("Obstacle"));
        Play.Run("wait 1.5");
        Assert.Null(Play.Find("Obstacle"));
        Play.Run("wait 9");
        Assert.True(tile == null);
        Assert.Equal("Ships", Play.Find("Explosion(Clone)").GetComponent<ParticleSystemRenderer>().sortingLayerName);

        // Asteroids: never at 0.3, at random above it, and then only once the waves run.
        var active = new List<bool>();
        // Four loads at 0.3 and six at 0.5. None of the first four may have an asteroid area; the
        // last six must include at least one load with it and one without.
        foreach (float difficulty in new[] { 0.3f, 0.3f, 0.3f, 0.3f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f })
        {
            PlayerPrefs.SetFloat("Difficulty", difficulty);
            Play.Run("load 2");
            active.Add(Play.Find("Asteroid Area") != null);
        }
        Assert.DoesNotContain(true, active.Take(4));
        Assert.Contains(true, active.Skip(4));
        Assert.Contains(false, active.Skip(4));
        // Reloads up to 20 times until an asteroid area exists. No asteroid may be spawned by
        // three seconds, but one must be by four.
        for (int i = 0; i < 20 && Play.Find("Asteroid Area") == null; i++)
        {
            Play.Run("load 2");
        }
        Play.Run("wait 3");
        Assert.Null(Play.Find("Asteroid(Clone)"));
        Play.Run("wait 1");
        Assert.NotNull(Play.Find("Asteroid(Clone)"));

        Play.Run("load 1", "wait 0.5");
        // Half a second into the menu, the planet is at 25 degrees and the radar at 180.
        Assert.Equal(25f, Play.Find("Planet").transform.eulerAngles.z, 0);
        Assert.Equal(180f, Play.Find("Radar").transform.eulerAngles.z, 0);

        // An obstacle that leaves the view is switched off; the ship taken past the edge stays.
        Play.Start();
        Play.Run("wait 4");
        GameObject rock = Play.Find("Obstacle");
        // The rock is moved to y 6.2 while the ship is touched toward x 8.8. After a second the
        // rock is inactive, yet the player and defender still exist.
        rock.transform.position = new Vector3(4, 6.2f, 0);
        Play.Touch(8.8f, 0);
        Play.Run("wait 1");
        Assert.False(rock.activeSelf);
        Assert.NotNull(Play.Find("Player"));
        Assert.NotNull(Play.Find("Defender"));
    }

    [Fact]
    public void Job25_DamagePopUpAndNotification()
    {
        Play.Start();
        Play.Run("wait 0.1");
        // Damage of 3 at world point (4.445, 2.5) must make a "-3" pop-up under Pop Ups. It must
        // sit within one unit of local point (320, 180).
        EventManager.ReceiveDamage(3, new Vector3(4.445f, 2.5f, 0));
        Transform popUp = Play.Find("Damage Pop Up(Clone)").transform;
        Assert.Equal("-3", popUp.GetComponent<Text>().text);
        Assert.Same(Play.Find("Pop Ups").transform, popUp.parent);
        Assert.True((new Vector3(320, 180, 0) - popUp.localPosition).magnitude < 1);
        // A notification sets the text and fires the animator's Show trigger.
        EventManager.UpdateNotification("Hello");
        Assert.Equal("Hello", Play.Text("Notification"));
        Assert.Contains("Show", Play.Find("Notification").GetComponent<Animator>().triggers);
    }

    [Fact]
    public void Job26_WavesControlSpawnsOnTimeMarksKillsAndCountsDown()
    {
        Play.Fresh();
        Play.Run("load 3", "wait 0.1");
        // Scene 3 starts with "Waves left:10" and no enemies. The first wave of five arrives
        // within a second.
        Assert.Equal("Waves left:10", Play.Text("Notification"));
        Assert.Empty(Object.FindObjectsOfType<Enemy>());
        Play.Run("wait 1");
        Enemy[] first = Object.FindObjectsOfType<Enemy>();
        Assert.Equal(5, first.Length);
        // The first enemy is reported destroyed as a kill and switched off. It must still be off
        // at the end, so later waves do not bring that object back.
        EventManager.ObjectDestroyed(first[0].gameObject, true);
        Assert.False(first[0].gameObject.activeSelf);
        var notes = new List<string>();
        // Every 0.5 seconds each enemy left is reported destroyed, up to 500 rounds, until "Final
        // wave!" shows. The first different notice must be "Waves left:9".
        for (int i = 0; i < 500 && Play.Text("Notification") != "Final wave!"; i++)
        {
            Play.Run("wait 0.5");
            foreach (Enemy enemy in Object.FindObjectsOfType<Enemy>())
            {
                EventManager.ObjectDestroyed(enemy.gameObject, true);
            }
            notes.Add(Play.Text("Notification"));
        }
        Assert.False(first[0].gameObject.activeSelf);
        Assert.Equal("Waves left:9", notes.First(n => n != "Waves left:10"));
        Assert.Equal("Final wave!", notes.Last());
    }

    [Fact]
    public void Job27_PublicHelpers()
    {
        Play.Fresh();
        // 200 draws with the argument 2 must cover every value after the first two in declaration
        // order, and no other.
        var drawn = new HashSet<Level.LevelStates>(Enumerable.Range(0, 200).Select(i => Generic.GetRandomEnum<Level.LevelStates>(2)));
        Assert.Equal(Enum.GetValues(typeof(Level.LevelStates)).Cast<Level.LevelStates>().Skip(2), drawn.OrderBy(s => s));
        // 768 is 256 + 512, bits 8 and 9 set. -1025 is the complement of 1024, so every bit is set
        // except bit 10.
        Assert.Equal(768, k.Layers.onlyIncluding(k.Layers.PLAYER, k.Layers.ENEMY));
        Assert.Equal(-1025, k.Layers.everythingBut(k.Layers.AMMO));
        // From scene 3 the next index wraps to 0; from scene 1 it is 2.
        Play.Run("load 3");
        Assert.Equal(0, k.Scenes.nextSceneIndex());
        Play.Run("load 1", "wait 0.1");
        Assert.Equal(2, k.Scenes.nextSceneIndex());
    }

    [Fact]
    public void Job27_PoolsAndShootBullets()
    {
        Play.Start();
        Play.Run("wait 0.1");
        Pools pools = Play.Find("Pools").GetComponent<Pools>();
        // A pooled Hit Effect comes back inactive, and while it stays inactive the same object is
        // returned again. An unknown name gives null.
        GameObject hit = pools.GetObjectFromPool("Hit Effect");
        Assert.Equal("Hit Effect(Clone)", hit.name);
        Assert.False(hit.activeSelf);
        Assert.Same(hit, pools.GetObjectFromPool("Hit Effect"));
        Assert.Null(pools.GetObjectFromPool("Nothing"));

        GameObject gun = new GameObject("Gun", typeof(Animator), typeof(ShootingPatternControl));
        gun.transform.position = new Vector3(2, 1, 0);
        Play.Run("wait 0.02");
        // A burst of 3 with a 0.1 interval from the gun at (2, 1). The first shot is at once: the
        // pooled object is active at the gun's position with one animator trigger.
        gun.GetComponent<ShootingPatternControl>().StartCoroutine(gun.GetComponent<ShootingPatternControl>().ShootBullets(hit, gun.transform, 3, 0.1f));
        Assert.True(hit.activeSelf);
        Assert.Equal(new Vector3(2, 1, 0), hit.transform.position);
        Assert.Single(gun.GetComponent<Animator>().triggers);
        // After 0.25 seconds all three shots are out with three triggers, each its own pooled
        // object. So the pool now hands out a fourth one.
        Play.Run("wait 0.25");
        Assert.Equal(3, gun.GetComponent<Animator>().triggers.Count);
        // Each shot of the burst is its own pooled object.
        Assert.Equal(3, Play.Count("Hit Effect(Clone)"));
        Assert.NotSame(hit, pools.GetObjectFromPool("Hit Effect"));
    }

    [Fact]
    public void Job27_BossRoutines()
    {
        Play.Start();
        Play.Run("wait 0.1");
        GameObject go = new GameObject("Boss", typeof(Rigidbody2D), typeof(Health), typeof(Boss));
        Boss boss = go.GetComponent<Boss>();
        boss.damageSpots = new GameObject[0];
        Play.Run("wait 0.02");
        boss.StopAllCoroutines();
        var done = new List<string>();
        // Screen point (0.5, 0.75) must end at (0, 2.5), keeping z -10. The callback fires and the
        // boss is Ready.
        boss.StartCoroutine(boss.MoveToScreenPosition(0.5f, 0.75f, 100, ok => done.Add("move")));
        Play.Run("wait 0.2");
        Assert.Equal(new Vector3(0, 2.5f, -10), go.transform.position);
        Assert.Equal(Boss.States.Ready, boss.state);
        // After 0.6 seconds the boss must be at 45 degrees.
        boss.StartCoroutine(boss.RotateAroundSelf(0.5f, 90, ok => done.Add("rotate")));
        Play.Run("wait 0.6");
        Assert.Equal(45f, go.transform.eulerAngles.z, 0);
        // After TrackPlayer, the boss's z angle must equal the direction from the player to the
        // boss.
        boss.StartCoroutine(boss.TrackPlayer(1, 1000));
        Play.Run("wait 1.1");
        Vector3 away = go.transform.position - Play.Find("Player").transform.position;
        Assert.Equal(Mathf.Atan2(away.y, away.x) * Mathf.Rad2Deg, go.transform.eulerAngles.z, 0);
        // Above the bounce band for several frames, the speed is applied once, not every frame.
        go.transform.position = new Vector3(0, 4.5f, -10);
        boss.StartCoroutine(boss.NoidMovement(0.5f, 2, ok => done.Add("bounce")));
        Play.Run("wait 0.1");
        // 0.1 seconds in, speed lies between 1 and 6, which is 2 × 2 × 1.5. Half a second later
        // the movement has ended with zero velocity.
        Assert.InRange(go.GetComponent<Rigidbody2D>().velocity.magnitude, 1, 2 * 2 * 1.5f);
        Play.Run("wait 0.5");
        Assert.Equal(Vector2.zero, go.GetComponent<Rigidbody2D>().velocity);
        // Turned back from below zero, it ends near 360 degrees and still calls back.
        go.transform.rotation = Quaternion.AngleAxis(-45, Vector3.forward);
        boss.StartCoroutine(boss.ResetRotation(ok => done.Add("reset")));
        Play.Run("wait 2");
        // Wait(0.3) must keep the state Running at 0.2 seconds. The callbacks must arrive once
        // each, in the order they were started.
        boss.StartCoroutine(boss.Wait(0.3f, ok => done.Add("wait")));
        Play.Run("wait 0.2");
        Assert.Equal(Boss.States.Running, boss.state);
        Play.Run("wait 0.2");
        Assert.Equal(new[] { "move", "rotate", "bounce", "reset", "wait" }, done);
    }
}
