// The start's level scene: the pools, the level, the enemies and the Gate boss, the player, the HUD and the surroundings.
using System;
using Pixelnest.BulletML;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// LevelManager comes before the objects whose Start needs the level.
    /// </summary>
    static void BuildLevel()
    {
        // The background tiles meet the camera's view.
        BoxCollider2D view = MakeCamera().gameObject.AddComponent<BoxCollider2D>();
        // 17.8 by 10 is about a 16:9 view that is 10 units tall, the same height as the Background
        // Tile's 20 by 10 box.
        view.size = new Vector2(17.8f, 10);

        // The constructor builds the shared effects, the enemy bullet and both fighter prefabs
        // before any pool or spawner refers to them.
        Ships ships = new Ships();
        GameObject playerAmmo = ships.MakeAmmo("Player Ammo", "Player_Ammo", 500);
        GameObject overdriveAmmo = ships.MakeAmmo("Overdrive Ammo", "Player_Ammo", 800);
        // Fireblast ammo has speed 0, so MakeAmmo gives it no Projectile_Ammo. The three player
        // ammo prefabs join the three effects, making six pooled prefabs of 10 each.
        Pools pools = ships.MakePools(playerAmmo, overdriveAmmo, ships.MakeAmmo("Fireblast - Ammo", "Player_Ammo", 0));
        Make("Level Manager", null, typeof(LevelManager));

        EnemySpawner spawner = Make("Enemy Spawner", null, typeof(EnemySpawner)).GetComponent<EnemySpawner>();
        spawner.fighters = new[] { ships.fighter, ships.laserFighter };
        EnemyPattern formation = Engine.Prefab("Formation", typeof(EnemyPattern)).GetComponent<EnemyPattern>();
        // Three anchors: one at the pattern's origin and two 0.6 along x, 1.5 above and below it,
        // spawned 0.3 s apart.
        formation.anchorPoints = new[] { Vector2.zero, new Vector2(0.6f, 1.5f), new Vector2(0.6f, -1.5f) };
        formation.spawnDelay = 0.3f;
        spawner.fighterPatterns = new[] { formation.gameObject };
        // The chained assignment makes all four fields share one empty array, so frigates and
        // cruisers have neither prefabs nor patterns.
        spawner.frigates = spawner.frigatePatterns = spawner.cruisers = spawner.cruisersPatterns = new GameObject[0];
        spawner.bosses = new[] { MakeGate(ships) };

        // The player starts at (-6, 0) with the "Player" tag; its box is then shrunk to 1 by 0.5.
        GameObject player = Body(Make("Player", null, -6, 0, typeof(Animator), typeof(Controls), typeof(Health), typeof(PlayerParts)), "Player");
        player.GetComponent<BoxCollider2D>().size = new Vector2(1, 0.5f);
        // Both special weapons get the same Pools object that holds the player ammo.
        player.AddComponent<Plasma_Spiral>().pools = pools;
        player.AddComponent<Fireblast>().pools = pools;
        MakeTurret("Player Turret", player.transform, 0.5f, 0, playerAmmo, overdriveAmmo);
        BlastersController blasters = Make("Blasters", player.transform, typeof(BlastersController)).GetComponent<BlastersController>();
        blasters.blasters = new GameObject[5];
        // Five blasters at x 0.3, with y = 0.2 i - 0.4, which gives -0.4, -0.2, 0, 0.2 and 0.4 and
        // keeps them centred on the player.
        for (int i = 0; i < blasters.blasters.Length; i++)
        {
            blasters.blasters[i] = MakeTurret("Blaster " + (i + 1), blasters.transform, 0.3f, 0.2f * i - 0.4f, playerAmmo, overdriveAmmo);
        }
        GameObject defender = Make("Defender", player.transform, 0.3f, 0, typeof(SpriteRenderer), typeof(Health), typeof(Defender));
        defender.tag = "Defender";
        // The defender has its own Health of 30, apart from the player's.
        defender.GetComponent<Health>().health = 30;
        // Its box reaches past the player's, so it meets bullets first.
        BoxCollider2D shield = defender.AddComponent<BoxCollider2D>();
        shield.size = new Vector2(2, 2);
        // The drone starts at (-6.5, 0.5), half a unit off the player's (-6, 0) on each axis, and
        // orbits the player's transform.
        Make("Drone", null, -6.5f, 0.5f, typeof(Drone)).GetComponent<Drone>().objectToOrbit = player.transform;

        FirstControlSelect select = Make("Control Select", null, typeof(FirstControlSelect)).GetComponent<FirstControlSelect>();
        select.absolute = Press("Absolute", select.transform, "Absolute", null);
        select.relative = Press("Relative", select.transform, "Relative", null);

        UI_Intro intro = Make("Intro", null, typeof(UI_Intro)).GetComponent<UI_Intro>();
        intro.panel_CinematicEffect = Make("Cinematic Lines", intro.transform, typeof(Animator));
        // The intro text starts empty; only its GameObject is handed over.
        intro.text_IntroText = Label("Intro Text", intro.transform, "").gameObject;

        UI_Outro outro = Make("Outro", null, typeof(UI_Outro)).GetComponent<UI_Outro>();
        outro.textFinishState = Label("Finish State", outro.transform, "");
        outro.panel_Statistics = Make("Statistics", outro.transform);
        // Press builds the button on its own label, so the Next button's Text is the same object
        // that becomes textNextButton.
        Button next = Press("Next", outro.panel_Statistics.transform, "", null);
        // Next loads the test scene, which is this same level.
        next.gameObject.AddComponent<LoadLevel>().levelName = k.Scenes.SCENE___TEST;
        outro.textNextButton = next.GetComponent<Text>();
        // Statistics, with the Next button inside it, start hidden.
        outro.panel_Statistics.SetActive(false);

        GameObject life = Engine.Prefab("Life", typeof(RectTransform), typeof(Image));
        life.GetComponent<Image>().sprite = new Sprite { name = "Life" };
        Make("Lives", null, typeof(RectTransform), typeof(Player_HP_Update)).GetComponent<Player_HP_Update>().UI_Life = life;
        // The seven zeros are the score's starting text.
        Label("Score", null, "0000000").gameObject.AddComponent<Score_Tracker>();
        Make("Notification", null, typeof(RectTransform), typeof(Text), typeof(Animator), typeof(Notification_UI));
        PopUps_Control popUps = Make("Pop Ups", null, typeof(RectTransform), typeof(PopUps_Control)).GetComponent<PopUps_Control>();
        ((RectTransform)popUps.transform).sizeDelta = new Vector2(1280, 720);
        popUps._popUp_Damage = Engine.Prefab("Damage Pop Up", typeof(RectTransform), typeof(Text), typeof(PopUp_Behavior));

        Button pause = Press("Pause", null, "Pause", null);
        Pause_Control pauseControl = pause.gameObject.AddComponent<Pause_Control>();
        pause.gameObject.AddComponent<UI_PauseButton>();
        GameObject panel = Make("Pause Panel", null);
        // The lambda captures both the Pause_Control and the panel, so one click pauses and shows
        // the panel together.
        pause.onClick.AddListener(() => { pauseControl.Pause(); panel.SetActive(true); });
        // Resume reverses the pause button: it unpauses and hides the panel again.
        Press("Resume", panel.transform, "Resume", () => { pauseControl.Unpause(); panel.SetActive(false); });
        Press("Restart", panel.transform, "Restart", pauseControl.RestartLevel);
        Press("Main Menu", panel.transform, "Main Menu", null).gameObject.AddComponent<UI_Button_LoadMainMenu>();
        // The panel is hidden only after its buttons are made under it, so it starts closed.
        panel.SetActive(false);

        GameObject tile = Body(Make("Background Tile", null, typeof(Background_Control)), "Untagged");
        tile.GetComponent<BoxCollider2D>().size = new Vector2(20, 10);
        tile.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "Space" };

        // At x 12 the area lies past the view's right edge, which is at 8.9, half of 17.8.
        AsteroidAreaControl asteroids = Make("Asteroid Area", null, 12, 0, typeof(AsteroidAreaControl)).GetComponent<AsteroidAreaControl>();
        GameObject asteroid = Body(Engine.Prefab("Asteroid", typeof(Health), typeof(Obstacle)), "Obstacle");
        // The asteroid prefab is given the obstacle layer, the one that the laser fighter's layer
        // mask includes.
        asteroid.GetComponent<Obstacle>().rotation = true;
        asteroid.layer = k.Layers.OBSTACLES;
        asteroids.asteroidArray = new[] { asteroid };
        asteroids.minScale = 0.5f;
        asteroids.maxScale = 1.5f;
        asteroids.spawnRate = 3;

        LevelArea area = Body(Make("Level Area", null, typeof(LevelArea)), "LevelArea").GetComponent<LevelArea>();
        area.GetComponent<BoxCollider2D>().size = new Vector2(24, 14);
        // levelWidth 25 is one unit wider than the area's 24 by 14 box.
        area.levelWidth = 25;

        GameObject obstacle = Body(Make("Obstacle", null, 4, 3, typeof(Obstacle), typeof(Health), typeof(TrailRenderer), typeof(TrailsSorting)), "Obstacle");
        obstacle.GetComponent<Obstacle>().rotation = true;
        obstacle.layer = k.Layers.OBSTACLES;
        obstacle.GetComponent<Obstacle>().rotationSpeed = 30;
        // The obstacle at (4, 3) turns at 30 with 5 health, while asteroids keep the prefab's
        // default health.
        obstacle.GetComponent<Health>().health = 5;

        // The coin at (-3, 0) lies three units straight ahead of the player's start.
        Body(Make("Coin", null, -3, 0, typeof(AudioSource), typeof(SFX), typeof(Coin)), "Untagged");
        MakeDrop("Plasma Spiral Drop", -3, 3, Drop_Control.Drop_TYPES.Plasma_Spiral);
        MakeDrop("Fireblast Drop", -3, -3, Drop_Control.Drop_TYPES.Fireblast);
        MakeDrop("Overdrive Drop", 0, 3, Drop_Control.Drop_TYPES.Overdrive);
    }

    static GameObject MakeTurret(string name, Transform parent, float x, float y, GameObject ammo, GameObject overdriveAmmo)
    {
        Turret_Control turret = Make(name, parent, x, y, typeof(Animator), typeof(Turret_Control)).GetComponent<Turret_Control>();
        turret.Ammo = ammo;
        turret.Overdrive_Ammo = overdriveAmmo;
        // Each turret fires from its own transform, so its local x and y set where shots leave.
        turret.shootingPoint = turret.transform;
        return turret.gameObject;
    }

    static void MakeDrop(string name, float x, float y, Drop_Control.Drop_TYPES type)
    {
        Body(Make(name, null, x, y, typeof(AudioSource), typeof(SFX), typeof(Drop_Control)), "Untagged").GetComponent<Drop_Control>().dropType = type;
    }

    /// <summary>
    /// The Gate boss: body turrets, two pairs of turrets, reactor turrets, a core turret, two
    /// reactors that start invulnerable, the shield that stops player ammo and the core outline.
    /// </summary>
    static GameObject MakeGate(Ships ships)
    {
        // The boss prefab's box is 2 by 4, with no damage spots, 40 health and a score of 5000.
        GameObject boss = Body(Engine.Prefab("Gate", typeof(Animator), typeof(Boss), typeof(Health), typeof(Score), typeof(Gate)), "Enemy");
        boss.GetComponent<BoxCollider2D>().size = new Vector2(2, 4);
        boss.GetComponent<Boss>().damageSpots = new GameObject[0];
        boss.GetComponent<Health>().health = 40;
        boss.GetComponent<Health>().effectOnDeath = ships.explosion;
        boss.GetComponent<Score>().score = 5000;

        Gate gate = boss.GetComponent<Gate>();
        Func<string, float, float, BulletSourceScript> gun = (name, x, y) =>
        {
            // Every gun is a child of the boss and runs the shared aimed pattern, so all nine fire
            // the same BulletML script from different points.
            BulletSourceScript source = Make(name, boss.transform, x, y, typeof(BulletSourceScript)).GetComponent<BulletSourceScript>();
            source.xmlFile = ships.aimed;
            return source;
        };
        // The turret pairs mirror each other about y = 0: top at 1.8 and 1.2, bottom at -1.8 and
        // -1.2.
        gate.turretTop_1 = gun("Turret Top 1", -1, 1.8f);
        gate.turretTop_2 = gun("Turret Top 2", -1, 1.2f);
        gate.turretBot_1 = gun("Turret Bot 1", -1, -1.8f);
        gate.turretBot_2 = gun("Turret Bot 2", -1, -1.2f);
        gate.turretReactorTop = gun("Reactor Turret Top", -1.2f, 1.5f);
        gate.turretReactorBot = gun("Reactor Turret Bot", -1.2f, -1.5f);
        gate.turretCore = gun("Core Turret", -1, 0);
        gate.turretBody_1 = gun("Body Turret 1", 0, 2);
        gate.turretBody_2 = gun("Body Turret 2", 0, -2);

        Func<string, float, Health> reactor = (name, y) =>
        {
            // Each reactor is a tagged Enemy child with a default-size box, 3 health and the
            // shared explosion.
            GameObject part = Make(name, boss.transform, -1.5f, y, typeof(SpriteRenderer), typeof(Health));
            part.tag = "Enemy";
            part.AddComponent<BoxCollider2D>();
            Health health = part.GetComponent<Health>();
            health.isInvulnerable = true;
            health.health = 3;
            health.effectOnDeath = ships.explosion;
            return health;
        };
        gate.reactorTopHealth = reactor("Reactor Top", 1.5f);
        gate.reactorBotHealth = reactor("Reactor Bot", -1.5f);

        // The shield stands before the core: player ammo hits it as it hits any Enemy, and its
        // Health takes no damage.
        gate.shield = Make("Shield", boss.transform, -1.5f, 0, typeof(SpriteRenderer), typeof(Health));
        gate.shield.tag = "Enemy";
        // The 1 by 1.6 box at (-1.5, 0) covers y from -0.8 to 0.8, between the reactors at 1.5 and
        // -1.5.
        gate.shield.AddComponent<BoxCollider2D>().size = new Vector2(1, 1.6f);
        gate.shield.GetComponent<Health>().isInvulnerable = true;
        gate.turretCoreOutline = Make("Core Outline", boss.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        // Alpha 0 makes the core outline invisible at the start.
        gate.turretCoreOutline.color = new Color(1, 1, 1, 0);
        return boss;
    }
}
