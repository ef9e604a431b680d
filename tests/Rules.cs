// The rules, branches and error paths the jobs rest on, related cases grouped.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class Rules
{
    [Fact]
    public void Upgrade_SavedFormatPriceAndLimits()
    {
        // Fresh prefs hold no Drones key, so reading from prefs reports false and the data comes
        // from NewData instead.
        Play.Fresh();
        Upgrade upgrade = new Upgrade("Drones");
        Assert.False(upgrade.InitializeUsingPrefsData());
        upgrade.NewData(12, 100, 250, 3);
        // These data put the price at exactly 9750 coins: one coin less fails, the exact amount
        // passes.
        PlayerPrefs.SetInt("Coins", 9749);
        Assert.False(upgrade.CanUpgrade());
        PlayerPrefs.SetInt("Coins", 9750);
        Assert.True(upgrade.CanUpgrade());

        // The level may reach the top but not pass it; the window turns the button off there.
        PlayerPrefs.SetInt("Coins", 1000000);
        upgrade.currentLevel = 100;
        Assert.True(upgrade.CanUpgrade());
        upgrade.currentLevel = 101;
        Assert.False(upgrade.CanUpgrade());

        // A two-field value, where the saved format has four fields, makes parsing throw;
        // ThrowsAny also accepts subclasses such as ArgumentOutOfRangeException.
        PlayerPrefs.SetString("Drones", "<3><10>");
        Assert.ThrowsAny<ArgumentException>(() => upgrade.InitializeUsingPrefsData());
    }

    [Fact]
    public void PrefsManager_DefaultsAreWrittenOnFirstRead()
    {
        Play.Fresh();
        Assert.Equal(0.01f, PrefsManager.Difficulty);
        Assert.Equal(0, PrefsManager.Kills);
        Assert.Equal(0, PrefsManager.Coins);
        Assert.False(PrefsManager.ControlsSelected);
        Assert.Equal(Controls.Type.Absolute, PrefsManager.Control);
        Assert.True(PrefsManager.Vibration && PrefsManager.OST && PrefsManager.SFX);
        // Reading the listed properties leaves exactly these nine keys, TotalCoins among them
        // though no line here reads it. Sorting with the ordinal comparer keeps the order fixed
        // whatever the dictionary's order is.
        Assert.Equal(new[] { "Coins", "ControlType", "ControlsSelected", "Difficulty", "Kills", "OST", "SFX", "TotalCoins", "Vibration" },
            Engine.Prefs.Keys.OrderBy(key => key, StringComparer.Ordinal));
    }

    [Fact]
    public void PrefsManager_NegativeKillsReset()
    {
        Play.Fresh();
        // A negative count is not just clamped on read; the getter also writes 0 back to the
        // prefs.
        PlayerPrefs.SetInt("Kills", -5);
        Assert.Equal(0, PrefsManager.Kills);
        Assert.Equal(0, PlayerPrefs.GetInt("Kills"));
    }

    [Fact]
    public void PrefsManager_TotalCoinsFollowCoinsAndKillAchievementsAtExactCounts()
    {
        Play.Fresh();
        // TotalCoins moves by each change in Coins: 0 to 30 adds 30 (130), 30 to 50 adds 20 (150),
        // and 50 to 10 takes off 40 (110).
        PlayerPrefs.SetInt("TotalCoins", 100);
        PrefsManager.Coins = 30;
        PrefsManager.Coins = 50;
        Assert.Equal(150, PrefsManager.TotalCoins);
        PrefsManager.Coins = 10;
        Assert.Equal(110, PrefsManager.TotalCoins);
        Assert.Equal(10, PrefsManager.Coins);

        string output = Play.Out(() =>
        {
            // The counts either sit on a threshold or next to one, so 999, 1001 and 99999 must
            // print nothing. Only 1000, 5000, 10000, 25000 and 100000 print, each once.
            foreach (int kills in new[] { 999, 1000, 1001, 5000, 10000, 25000, 99999, 100000 })
            {
                PrefsManager.Kills = kills;
            }
        });
        Assert.Equal(new[] { 1000, 5000, 10000, 25000, 100000 }.Select(n => "Achievement ACHIEVEMENT_ID_KILLS_" + n + ": 100"),
            output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        // Each set is saved, so the last value is the one left in the prefs.
        Assert.Equal(100000, PlayerPrefs.GetInt("Kills"));
    }

    [Fact]
    public void Level_NextStateWalksTheOrderAndWrapsToInitializing()
    {
        Play.Fresh();
        Level level = new Level(2, 0.5f);
        var states = new List<Level.LevelStates>();
        // The handler is kept in a variable so the same delegate can be removed afterwards;
        // otherwise it would stay on the static event.
        LevelEvents.StateUpdate record = states.Add;
        LevelEvents.OnStateUpdate += record;
        Play.Out(() =>
        {
            // Six calls give one state per call. Skip(1) drops the starting state initializing,
            // which then comes back as the last entry once the order wraps.
            for (int i = 0; i < 6; i++)
            {
                level.NextState();
            }
        });
        LevelEvents.OnStateUpdate -= record;
        // The level answers static events, so it must unsubscribe or later tests would still reach
        // it.
        level.UnsubscribeFromEvents();
        Assert.Equal(Enum.GetValues(typeof(Level.LevelStates)).Cast<Level.LevelStates>().Skip(1).Concat(new[] { Level.LevelStates.initializing }), states);
    }

    [Fact]
    public void Level_CountsAndStateCompleteBringTheBossOnlyDuringWaves()
    {
        Play.Fresh();
        Level level = new Level(1, 0);
        GameObject enemy = new GameObject("Enemy") { tag = "Enemy" }, rock = new GameObject("Rock") { tag = "Obstacle" };
        LevelEvents.SpawnEnemy();
        LevelEvents.SpawnEnemy();
        // The rock's Obstacle tag keeps it out of the count. The enemy counts whether the flag is
        // true or false, so two spawns and two destructions give 2 and 2.
        EventManager.ObjectDestroyed(rock, true);
        EventManager.ObjectDestroyed(enemy, true);
        EventManager.ObjectDestroyed(enemy, false);
        Assert.Equal(new[] { 2, 2 }, new[] { level.enemiesSpawned, level.GetDestroyedEnemiesCount() });
        Assert.False(level.StateComplete());

        // With the waves gone, equal spawned and destroyed counts complete the state.
        level.RemoveWave();
        Assert.True(level.StateComplete());
        // In initializing, completing the counts does not move the level to the boss.
        LevelEvents.SpawnEnemy();
        EventManager.ObjectDestroyed(enemy, true);
        Assert.Equal(Level.LevelStates.initializing, level.State);
        level.State = Level.LevelStates.waves;
        // One more spawn leaves the counts at 4 to 3, so the state is incomplete. Destroying that
        // enemy during waves brings the boss.
        LevelEvents.SpawnEnemy();
        Assert.False(level.StateComplete());
        EventManager.ObjectDestroyed(enemy, true);
        Assert.Equal(Level.LevelStates.boss, LevelEvents.RequestLevelState());
        level.UnsubscribeFromEvents();
        // With no level listening, the request falls back to initializing.
        Assert.Equal(Level.LevelStates.initializing, LevelEvents.RequestLevelState());
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void Level_BossDeathCompletesAndBulletHellNeedsNoEscape(bool escape, bool bulletHell)
    {
        Play.Fresh();
        Level level = new Level(0, 0);
        bool? outcome = null;
        // The handler records the finish flag; it stays null if the level never finishes.
        LevelEvents.LevelFinish finish = completed => outcome = completed;
        LevelEvents.OnLevelFinish += finish;
        // The test's escape flag is negated here, so the two rows destroy the enemy with true and
        // with false. Only the true case prints the bullet-hell achievement, and the boss's death
        // finishes the level as completed either way.
        EventManager.ObjectDestroyed(new GameObject("Enemy") { tag = "Enemy" }, !escape);
        string output = Play.Out(LevelEvents.BossDied);
        LevelEvents.OnLevelFinish -= finish;
        level.UnsubscribeFromEvents();
        Assert.Equal(Level.LevelStates.end, level.State);
        Assert.True(outcome);
        Assert.Equal(bulletHell, output.Contains("Achievement achievement_bullet_hell_survivor: 100"));
    }

    /// <summary>
    /// Builds a boss prefab with the given unlock difficulty and no damage spots.
    /// </summary>
    static GameObject Boss(string name, float unlock)
    {
        Boss boss = Engine.Prefab(name, typeof(Boss)).GetComponent<Boss>();
        boss.unlockDifficulty = unlock;
        boss.damageSpots = new GameObject[0];
        return boss.gameObject;
    }

    [Fact]
    public void EnemySpawner_BossExactMatchFirstElseRandomBelowElseError()
    {
        // The first round runs at 0.2, which matches Mid exactly, so Mid is tagged "exact". Later
        // rounds run at 0.25, which matches no boss, so the pick is random among Low and Mid, and
        // High at 0.3 never appears.
        Play.Start(0.2f);
        var names = new HashSet<string>();
        for (int i = 0; i < 9; i++)
        {
            // The short wait lets the freshly loaded scene create its spawner; its bosses are then
            // replaced before the boss state starts.
            Play.Run("wait 0.1");
            Object.FindObjectOfType<EnemySpawner>().bosses = new[] { Boss("Low", 0.1f), Boss("Mid", 0.2f), Boss("High", 0.3f) };
            Play.Level.State = Level.LevelStates.boss;
            names.Add(Object.FindObjectOfType<Boss>().name + (i == 0 ? " exact" : ""));
            PlayerPrefs.SetFloat("Difficulty", 0.25f);
            Play.Run("load 2");
        }
        Assert.Equal(new[] { "Low(Clone)", "Mid(Clone) exact", "Mid(Clone)" }.OrderBy(n => n), names.OrderBy(n => n));

        // At 0.05 no boss is at or below the difficulty, so entering the boss state throws.
        Play.Start(0.05f);
        Play.Run("wait 0.1");
        Object.FindObjectOfType<EnemySpawner>().bosses = new[] { Boss("High", 0.3f) };
        Assert.Throws<ArgumentOutOfRangeException>(() => Play.Level.State = Level.LevelStates.boss);
    }

    [Fact]
    public void EnemySpawner_SpawnsOnlyUnlockedShipsAndNothingWhenAllLocked()
    {
        Play.Start(0.2f);
        GameObject[] fighters = Object.FindObjectOfType<EnemySpawner>().fighters;
        // An unlock value equal to the difficulty counts as unlocked, while 0.21 keeps the second
        // ship out through all 30 half-second steps.
        fighters[0].GetComponent<Enemy>().unlockDifficulty = 0.2f;
        fighters[1].GetComponent<Enemy>().unlockDifficulty = 0.21f;
        var names = new HashSet<string>();
        for (int i = 0; i < 30; i++)
        {
            Play.Run("wait 0.5");
            names.UnionWith(Object.FindObjectsOfType<Enemy>().Select(e => e.name));
        }
        Assert.Equal(new[] { "Fighter(Clone)" }, names);

        Play.Start(0.2f);
        foreach (GameObject fighter in Object.FindObjectOfType<EnemySpawner>().fighters)
        {
            fighter.GetComponent<Enemy>().unlockDifficulty = 0.5f;
        }
        // With every ship locked, the level still reaches waves, but nothing spawns and wavesLeft
        // stays at 50.
        Play.Run("wait 8");
        Assert.Equal(Level.LevelStates.waves, Play.Level.State);
        Assert.Equal(0, Play.Level.enemiesSpawned);
        Assert.Equal(50, Play.Level.wavesLeft);
    }

    [Theory]
    [InlineData(Level.LevelStates.idle, 3, false)]
    [InlineData(Level.LevelStates.end, 3, true)]
    public void Health_PlayerVulnerableOnlyInWavesAndBoss(Level.LevelStates state, float health, bool survivor)
    {
        Play.Start();
        Play.Run("wait 0.1");
        Health player = Play.Find("Player").GetComponent<Health>();
        // Damage does nothing in idle or end, so health stays at 3 in both rows. Only entering end
        // prints the born-survivor achievement.
        string output = Play.Out(() => Play.Level.State = state);
        player.TakeDamage(1);
        Assert.Equal(health, player.health);
        Assert.Equal(survivor, output.Contains("Achievement achievement_born_survivor: 100"));
    }

    [Fact]
    public void Localisation_SystemLanguageElseEnglish()
    {
        Play.Fresh();
        // Russian has a translation; French has none, so the English text is returned.
        Engine.Language = SystemLanguage.Russian;
        Assert.Equal("Уровень", Localisation.GetString("Level"));
        Engine.Language = SystemLanguage.French;
        Assert.Equal("Level", Localisation.GetString("Level"));
    }

    [Fact]
    public void Generic_BadCallsThrow()
    {
        Play.Fresh();
        // The index 6 runs past the enum's values.
        Assert.Throws<ArgumentException>(() => Generic.Next(5));
        Assert.Throws<IndexOutOfRangeException>(() => Generic.GetRandomEnum<Level.LevelStates>(6));
    }

    [Fact]
    public void Layers_MasksKeepTheShiftInRangeAndHandleNoLayers()
    {
        // No layers give an empty mask, and everythingBut of none sets every bit (-1). Layer 40
        // lands on bit 8 because 40 & 31 = 8.
        Assert.Equal(0, k.Layers.onlyIncluding());
        Assert.Equal(-1, k.Layers.everythingBut());
        Assert.Equal(1 << 8, k.Layers.onlyIncluding(40));
    }

    [Fact]
    public void PlayerLives_BuiltByTheFirstNonZeroHealthThenRemovedAtTheHealthIndex()
    {
        // Armor 0 starts with no icons. The first non-zero value, 3.5, builds three icons, so the
        // fraction is dropped.
        Play.Start(armor: 0);
        Play.Run("wait 0.1");
        Assert.Equal(0, Play.Count("Life(Clone)"));
        EventManager.UpdateHealthBar(3.5f);
        Transform lives = Play.Find("Lives").transform;
        Transform[] icons = Enumerable.Range(0, lives.childCount).Select(lives.GetChild).ToArray();
        Assert.Equal(3, icons.Length);
        // Health 1 removes the icon at index 1; the short wait lets the destroy take effect,
        // leaving icons 0 and 2. Index 2 is then out of range among the two children left.
        EventManager.UpdateHealthBar(1);
        Play.Run("wait 0.02");
        Assert.Equal(new[] { true, false, true }, icons.Select(icon => icon != null));
        Assert.Throws<ArgumentOutOfRangeException>(() => EventManager.UpdateHealthBar(2));
    }

    [Theory]
    [InlineData(0.05f, Enemy.Types.Frigate, 8, 5, 3, false)]
    [InlineData(0.15f, Enemy.Types.Frigate, 9, 6, 3, true)]
    [InlineData(0.15f, Enemy.Types.Cruiser, 9, 6, 1, false)]
    [InlineData(0.25f, Enemy.Types.Cruiser, 10, 7, 1, true)]
    public void WavesControl_GroupsSizesAndTypesByDifficulty(float difficulty, Enemy.Types other, int groups, int fighterSize, int otherSize, bool otherAllowed)
    {
        Play.Fresh();
        PlayerPrefs.SetFloat("Difficulty", difficulty);
        Play.Run("load 3");
        Object.FindObjectOfType<WavesControl>().npcs[1].GetComponent<Enemy>().type = other;
        var ships = new HashSet<Enemy>();
        // The loop runs long enough for every group to appear: at 0.05 it covers 8 × 2.925 + 2 =
        // 25.4 s, which is 51 half-second steps.
        for (float time = 0; time < groups * (3 - 1.5f * difficulty) + 2; time += 0.5f)
        {
            Play.Run("wait 0.5");
            ships.UnionWith(Object.FindObjectsOfType<Enemy>());
        }
        // Ships are counted once each across steps. Each kind must come in whole groups of its
        // size, and the groups must add up to the expected number.
        int fighters = ships.Count(s => s.name == "Fighter(Clone)"), others = ships.Count - fighters;
        Assert.Equal(0, fighters % fighterSize);
        Assert.Equal(0, others % otherSize);
        Assert.Equal(groups, fighters / fighterSize + others / otherSize);
        Assert.Equal(otherAllowed, others > 0);
        // Every ship attacks from difficulty 0.1 up, and only some below it.
        Assert.Equal(difficulty > 0.1f, ships.All(ship => ship.willAttack));
        // Even below 0.1 at least one ship attacks.
        Assert.Contains(ships, ship => ship.willAttack);
    }
}
