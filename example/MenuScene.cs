// The start's menu scene: the shop, the profile, the settings and cheat windows, the hangar and the launch.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void BuildMenu()
    {
        // The camera comes first, as in the other scenes.
        MakeCamera();
        Make("First Start", null, typeof(FirstStart));
        Make("Coins", null, typeof(RectTransform), typeof(Text), typeof(UI_Coins));

        // The shop and profile panels open from their buttons, so their windows read the seeded
        // upgrades and the current profile when they are enabled.
        GameObject shop = Panel("Shop");
        // One upgrade window for each Upgrade.Type value, so a new enum value gets its window,
        // named from the value, with no change here.
        foreach (Upgrade.Type type in Enum.GetValues(typeof(Upgrade.Type)))
        {
            UpgradeWindow window = Make(type + " Window", shop.transform, typeof(UpgradeWindow)).GetComponent<UpgradeWindow>();
            window.upgradeType = type;
            window.upgradeLevelText = Label(type + " Level", window.transform, "");
            window.upgradePriceText = Label(type + " Price", window.transform, "");
            // The buy button gets no listener here; Press leaves it empty when action is null.
            window.upgradeButton = Press("Buy " + type, window.transform, "Buy", null);
        }

        GameObject profilePanel = Panel("Profile");
        // Only these three profile types get a label, listed by hand and not read from the enum.
        foreach (ProfileWIndow.Type type in new[] { ProfileWIndow.Type.TotalCoins, ProfileWIndow.Type.Destroyed, ProfileWIndow.Type.Completed })
        {
            ProfileWIndow profile = Label("Profile " + type, profilePanel.transform, "").gameObject.AddComponent<ProfileWIndow>();
            profile.windowType = type;
            // Each profile window writes into its own label's Text.
            profile.textfield = profile.GetComponent<Text>();
        }

        OST_Window music = Make("Music Window", null, typeof(OST_Window)).GetComponent<OST_Window>();
        music.buttonON = Press("Music On", music.transform, "On", null);
        music.buttonOFF = Press("Music Off", music.transform, "Off", null);
        // Each on and off text is the button's own label, since Press puts the Button on a Text.
        music.textON = music.buttonON.GetComponent<Text>();
        music.textOFF = music.buttonOFF.GetComponent<Text>();
        Make("Music", null, typeof(AudioSource), typeof(OST));

        SFX_Window sound = Make("Sound Window", null, typeof(SFX_Window)).GetComponent<SFX_Window>();
        sound.buttonON = Press("Sound On", sound.transform, "On", null);
        sound.buttonOFF = Press("Sound Off", sound.transform, "Off", null);
        sound.textON = sound.buttonON.GetComponent<Text>();
        sound.textOFF = sound.buttonOFF.GetComponent<Text>();
        // The Sound object is separate from the Sound Window, as Music is from the Music Window.
        Make("Sound", null, typeof(AudioSource), typeof(SFX));

        VibrationWindow vibration = Make("Vibration Window", null, typeof(VibrationWindow)).GetComponent<VibrationWindow>();
        vibration.buttonON = Press("Vibration On", vibration.transform, "On", null);
        vibration.buttonOFF = Press("Vibration Off", vibration.transform, "Off", null);
        vibration.textON = vibration.buttonON.GetComponent<Text>();
        vibration.textOFF = vibration.buttonOFF.GetComponent<Text>();

        PanelControls controls = Make("Controls Panel", null, typeof(PanelControls)).GetComponent<PanelControls>();
        controls.absolute = Press("Absolute", controls.transform, "Absolute", null);
        controls.relative = Press("Relative", controls.transform, "Relative", null);
        controls.absoluteText = controls.absolute.GetComponent<Text>();
        controls.relativeText = controls.relative.GetComponent<Text>();

        CoinsWIndow coins = Make("Coins Window", null, typeof(CoinsWIndow)).GetComponent<CoinsWIndow>();
        // The coins window reuses the on and off fields for its +1000 and -1000 buttons, and the
        // difficulty window does the same for its steps of 0.01.
        coins.buttonON = Press("Coins +1000", coins.transform, "+1000", null);
        coins.buttonOFF = Press("Coins -1000", coins.transform, "-1000", null);

        DifficultyWindow difficulty = Make("Difficulty Window", null, typeof(DifficultyWindow)).GetComponent<DifficultyWindow>();
        difficulty.buttonON = Press("Difficulty +0.01", difficulty.transform, "+0.01", null);
        difficulty.buttonOFF = Press("Difficulty -0.01", difficulty.transform, "-0.01", null);

        // The exit window's own click handler closes it; the back button (Escape) opens it.
        Button exitWindow = Press("Exit Window", null, "Exit?", null);
        // The window is itself a button, so a click anywhere on it hides it.
        exitWindow.onClick.AddListener(() => exitWindow.gameObject.SetActive(false));
        ExitWindow exit = exitWindow.gameObject.AddComponent<ExitWindow>();
        exit.buttonYes = Press("Exit Yes", exit.transform, "Yes", null);
        exit.buttonNo = Press("Exit No", exit.transform, "No", null);
        // It is hidden after ExitWindow and its Yes and No buttons are added, so the scene starts
        // without it.
        exitWindow.gameObject.SetActive(false);
        // Back shows the exit window and also carries UI_Button_Back.
        Press("Back", null, "Back", () => exitWindow.gameObject.SetActive(true)).gameObject.AddComponent<UI_Button_Back>();

        Button launch = Press("Launch", null, "Launch", null);
        // The component is added first and its EventLaunchShip is then bound as the listener, so
        // the launch button calls a component on its own GameObject.
        launch.onClick.AddListener(launch.gameObject.AddComponent<ButtonEventLauncher>().EventLaunchShip);

        Hangar hangar = Make("Hangar", null, typeof(Hangar)).GetComponent<Hangar>();
        hangar.player = Make("Hangar Ship", null, typeof(Animator), typeof(SpriteRenderer));
        // The hangar ship is shown at half size in x and y.
        hangar.player.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        // The flame child starts hidden.
        Make("Flame", hangar.player.transform).SetActive(false);
        hangar.shipSilhouette = Seen("Silhouette");
        hangar.hangarCars = new[] { Seen("Car"), Seen("Truck") };

        HangarParalax paralax = Make("Hangar Paralax", null, typeof(HangarParalax)).GetComponent<HangarParalax>();
        paralax.hangarPlanes = new[]
        {
            (RectTransform)Make("Hangar Plane 1", paralax.transform, typeof(RectTransform)).transform,
            (RectTransform)Make("Hangar Plane 2", paralax.transform, typeof(RectTransform)).transform
        };

        Button test = Press("Test Level", null, "Test", null);
        // Test Level uses LoadTestLevel.CommenceLaunch, while Waves Level only carries a LoadLevel
        // set to the waves scene.
        test.onClick.AddListener(test.gameObject.AddComponent<LoadTestLevel>().CommenceLaunch);
        Press("Waves Level", null, "Waves", null).gameObject.AddComponent<LoadLevel>().levelName = SCENE___WAVES;
        Press("Rate Us", null, "Rate", null).gameObject.AddComponent<UI_Button_GoToUrl>().targetUrl = "https://play.google.com/store";

        ChangeBackgorunds changer = Press("Change Background", null, "Background", null).gameObject.AddComponent<ChangeBackgorunds>();
        changer.images = new[] { new Sprite { name = "Hangar 1" }, new Sprite { name = "Hangar 2" }, new Sprite { name = "Hangar 3" } };
        changer.background = Make("Background", null, typeof(SpriteRenderer));
        // The background starts on the first of the three images.
        changer.background.GetComponent<SpriteRenderer>().sprite = changer.images[0];
        // Change is added as a listener to the Button that Press made on the same object.
        changer.GetComponent<Button>().onClick.AddListener(changer.Change);

        Label("Title", null, "STAR SHOOTER").gameObject.AddComponent<TextStyle>();
        Make("Planet", null, typeof(Spin));
        Make("Radar", null, typeof(Rotation));
    }

    /// <summary>
    /// A prefab with a placeholder sprite of its own name.
    /// </summary>
    static GameObject Seen(string name)
    {
        GameObject prefab = Engine.Prefab(name, typeof(SpriteRenderer));
        // The sprite takes the prefab's name, so the show command prints the same name for both.
        prefab.GetComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return prefab;
    }

    /// <summary>
    /// A hidden panel that its button opens and closes.
    /// </summary>
    static GameObject Panel(string name)
    {
        GameObject panel = Make(name + " Panel", null);
        // The toggle reads activeSelf on each click, so clicks alternate opening and closing; the
        // lambda captures the panel made just before it.
        Press(name, null, name, () => panel.SetActive(!panel.activeSelf));
        // Panels are hidden after their button is wired, so each starts closed until its button is
        // clicked.
        panel.SetActive(false);
        return panel;
    }
}
