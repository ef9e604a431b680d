// The start's scene list: each scene built in code from the game's components, as its scene file would hold them.
using System;
using System.IO;
using System.Linq;
using Pixelnest.BulletML;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Gives the engine stand-in the game's scenes in build order, with blank placeholder art.
/// </summary>
public static partial class Scenes
{
    public const string SCENE___WAVES = "Scene - Waves";

    public static void Register()
    {
        Engine.AddScene(k.Scenes.SCENE___SPLASH, BuildSplash);
        Engine.AddScene(k.Scenes.SCENE___MENU, BuildMenu);
        Engine.AddScene(k.Scenes.SCENE___TEST, BuildLevel);
        Engine.AddScene(SCENE___WAVES, BuildWaves);
    }

    /// <summary>
    /// The splash image with its two previews, and the sign-in object with its name text. The
    /// sign-in object outlives scene loads, so it also carries Splash, whose 7 s timer would
    /// otherwise never run out before the splash image moves on to the menu.
    /// </summary>
    static void BuildSplash()
    {
        SplashScene splash = Make("Splash", null, typeof(RectTransform), typeof(Image), typeof(SplashScene)).GetComponent<SplashScene>();
        splash.img = splash.GetComponent<Image>();
        splash.enPreview = new Sprite { name = "Preview EN" };
        splash.ruPreview = new Sprite { name = "Preview RU" };

        GameObject signIn = Make("Sign In", null, typeof(SignIn), typeof(Splash));
        signIn.GetComponent<SignIn>().text = Label("Player Name", signIn.transform, "Signing in");
    }

    /// <summary>
    /// WavesControl with its ships, apart from the level: the camera, the pools its ships use, a
    /// LevelManager for the difficulty, the aim point and the notification text.
    /// </summary>
    static void BuildWaves()
    {
        MakeCamera();
        Ships ships = new Ships();
        ships.MakePools();
        Make("Level Manager", null, typeof(LevelManager));

        WavesControl waves = Make("Waves Control", null, typeof(WavesControl)).GetComponent<WavesControl>();
        waves.npcs = new[] { ships.fighter, ships.laserFighter };
        waves.shipsPatterns = new GameObject[0];

        // Where the ships' aimed bullets go.
        Make("Player", null, -6, 0).tag = "Player";
        Make("Notification", null, typeof(RectTransform), typeof(Text), typeof(Animator), typeof(Notification_UI));
    }

    //----------------------------------------------------------

    /// <summary>
    /// A scene object (a prefab part when parent is in a prefab), at the root when parent is null.
    /// </summary>
    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        GameObject made = new GameObject(name, components);
        if (parent != null)
        {
            made.transform.SetParent(parent, false);
        }
        return made;
    }

    static GameObject Make(string name, Transform parent, float x, float y, params Type[] components)
    {
        GameObject made = Make(name, parent, components);
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Make(name, parent, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// A button that is its own label; action may be null when a script adds the listener.
    /// </summary>
    static Button Press(string name, Transform parent, string text, UnityAction action)
    {
        Button button = Label(name, parent, text).gameObject.AddComponent<Button>();
        if (action != null)
        {
            button.onClick.AddListener(action);
        }
        return button;
    }

    /// <summary>
    /// What moves and meets: a trigger collider, a body without gravity and a sprite to be seen.
    /// </summary>
    static GameObject Body(GameObject go, string tag)
    {
        go.tag = tag;
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    static Camera MakeCamera()
    {
        GameObject camera = Make("Main Camera", null, typeof(Camera));
        camera.transform.position = new Vector3(0, 0, -10);
        camera.tag = "MainCamera";
        return camera.GetComponent<Camera>();
    }

    /// <summary>
    /// A pooled effect whose clip calls Ammo_Life_Control.DestroyMe at its end, after that many
    /// seconds.
    /// </summary>
    static GameObject Effect(string name, float clipLength, params Type[] components)
    {
        GameObject effect = Engine.Prefab(name, components.Concat(new[] { typeof(Animator), typeof(Ammo_Life_Control) }).ToArray());
        Animator clip = effect.GetComponent<Animator>();
        clip.clipLength = clipLength;
        clip.clipEndEvent = "DestroyMe";
        return effect;
    }

    /// <summary>
    /// A shipped BulletML pattern file.
    /// </summary>
    static TextAsset Pattern(string file)
    {
        string text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Patterns", file));
        return new TextAsset(text) { name = Path.GetFileNameWithoutExtension(file) };
    }

    /// <summary>
    /// The prefabs that the level and the waves scene share: effects, ammo and enemy ships.
    /// </summary>
    class Ships
    {
        public GameObject hitEffect = Effect("Hit Effect", 0.3f, typeof(SpriteRenderer));
        public GameObject explosion = Effect("Explosion", 1, typeof(ParticleSystem), typeof(ParticleSystemRenderer), typeof(ParticlesSorting));
        public GameObject buildUp = Effect("Build Up", 0.5f, typeof(SpriteRenderer));
        public GameObject enemyBullet;
        public GameObject fighter;
        public GameObject laserFighter;
        public TextAsset aimed = Pattern("Aimed.xml");

        public Ships()
        {
            hitEffect.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "Hit" };
            enemyBullet = MakeAmmo("Enemy Bullet", "Enemy_Ammo", 0);

            fighter = MakeEnemy("Fighter");
            BulletSourceScript gun = Make("Fighter Gun", fighter.transform, -0.5f, 0, typeof(BulletSourceScript)).GetComponent<BulletSourceScript>();
            gun.xmlFile = aimed;
            fighter.GetComponent<Enemy>().bulletSource = new[] { gun };
            fighter.GetComponent<Enemy>().shootingPatterns = new[] { aimed };
            // First volley 8 to 12 s after it is seen: fast formations cross without firing.
            fighter.GetComponent<Enemy>().rof = 16;

            laserFighter = MakeEnemy("Laser Fighter");
            Laser_Turret_Control laser = Make("Laser Turret", laserFighter.transform, -0.5f, 0, typeof(Laser_Turret_Control)).GetComponent<Laser_Turret_Control>();
            laser.shootingPoint = laser.transform;
            laser.layerMask = new LayerMask { value = k.Layers.onlyIncluding(k.Layers.OBSTACLES) };
            laser.laserStart = Engine.Prefab("Laser Start", typeof(SpriteRenderer));
            laser.laserMiddle = Engine.Prefab("Laser Middle", typeof(SpriteRenderer), typeof(LaserControl));
            laser.laserMiddle.tag = "Enemy_Ammo";
            laser.laserMiddle.AddComponent<BoxCollider2D>();
        }

        /// <summary>
        /// Pooled ammo; speed is the push that Projectile_Ammo gives it, 0 for BulletML bullets.
        /// </summary>
        public GameObject MakeAmmo(string name, string tag, float speed)
        {
            GameObject ammo = Body(Engine.Prefab(name, typeof(AudioSource), typeof(SFX)), tag);
            ammo.GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
            Ammo parameters = ammo.AddComponent<Ammo>();
            parameters.ammo_Speed = speed;
            parameters.hitEffect = hitEffect;
            parameters.hitSfxs = new[] { new AudioClip { name = "Hit", length = 0.3f } };
            if (speed > 0)
            {
                ammo.AddComponent<Projectile_Ammo>();
            }
            return ammo;
        }

        GameObject MakeEnemy(string name)
        {
            GameObject ship = Body(Engine.Prefab(name), "Enemy");
            ship.AddComponent<Enemy>().buildUpEffect = buildUp;
            ship.AddComponent<Health>().effectOnDeath = explosion;
            ship.AddComponent<Score>();
            return ship;
        }

        /// <summary>
        /// The Pools object with its bullet manager, pooling the effects, the enemy bullet and the
        /// player's ammo when given.
        /// </summary>
        public Pools MakePools(params GameObject[] playerAmmo)
        {
            GameObject go = Make("Pools", null, typeof(BulletManagerScript), typeof(Pools));
            go.tag = "Pools";
            Pools pools = go.GetComponent<Pools>();
            pools.bulletManager = go.GetComponent<BulletManagerScript>();
            pools.bulletManager.bulletBank.bullets.Add(new BulletBankEntry { name = "bullet", prefab = enemyBullet });
            pools.prefabsToPool = new[] { hitEffect, explosion, buildUp }.Concat(playerAmmo).ToArray();
            pools.size = Enumerable.Repeat(10, pools.prefabsToPool.Length).ToArray();
            return pools;
        }
    }
}
