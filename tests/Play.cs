// Shared setup: a fresh engine with the example's scenes, typed commands and what they print.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a fresh engine and runs the example's commands, capturing the output.
/// </summary>
static class Play
{
    static bool registered;

    /// <summary>
    /// The last level made, and the waves it is cut to when above 0.
    /// </summary>
    public static Level Level;
    public static int Waves;

    /// <summary>
    /// Resets the engine (the scene list stays), registers the example's scenes once and turns on
    /// the Google Play Games stand-in, so achievements are printed.
    /// </summary>
    public static void Fresh()
    {
        Engine.Reset();
        Level = null;
        Waves = 0;
        if (!registered)
        {
            Scenes.Register();
            LevelEvents.OnNewLevelCreate += level =>
            {
                Level = level;
                if (Waves > 0)
                {
                    level.wavesLeft = Waves;
                }
            };
            registered = true;
        }
        GooglePlayGames.PlayGamesPlatform.Activate();
    }

    /// <summary>
    /// A returning player (controls chosen, upgrades seeded) starts the level scene.
    /// </summary>
    public static string Start(float difficulty = 0.01f, int waves = 0, int armor = 3, int mainGun = 1, int controls = 0)
    {
        Fresh();
        Waves = waves;
        PlayerPrefs.SetFloat("Difficulty", difficulty);
        PlayerPrefs.SetInt("ControlsSelected", 1);
        PlayerPrefs.SetInt("ControlType", controls);
        PlayerPrefs.SetString("Armor", "<" + armor + "><10><50><5>");
        PlayerPrefs.SetString("MainGun", "<" + mainGun + "><5><150><3>");
        return Run("load 2");
    }

    /// <summary>
    /// Runs the commands and returns the lines they printed.
    /// </summary>
    public static string Run(params string[] lines)
    {
        return Out(() =>
        {
            foreach (string line in lines)
            {
                Commands.Run(line);
            }
        });
    }

    /// <summary>
    /// Returns what the action printed.
    /// </summary>
    public static string Out(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return output.ToString();
    }

    /// <summary>
    /// Touches the screen where that world point is.
    /// </summary>
    public static string Touch(float x, float y)
    {
        Vector3 at = Camera.main.WorldToViewportPoint(new Vector3(x, y, 0));
        return Run(FormattableString.Invariant($"touch {at.x * 1280} {at.y * 720}"));
    }

    /// <summary>
    /// Moves the ship onto that object (the absolute scheme puts it one unit right of the finger).
    /// </summary>
    public static string Reach(string name)
    {
        Vector3 at = Find(name).transform.position;
        return Touch(at.x - 1, at.y) + Run("wait 0.5");
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    public static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    public static int Count(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == name);
    }
}
