// The start's typed commands: time, taps, the finger, keys, focus, tilt, scene loads and what is shown.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs one command a line, the way a player and the phone would act on the game.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Printed for any line that matches no command, and also for a known command given the wrong
    /// arguments, such as "wait" with no number or "key enter".
    /// </summary>
    const string Usage = "Commands: wait <seconds> | click <object name> | touch <x> <y> | release | key escape | "
        + "focus off | focus on | tilt <x> | load <scene name or index> | show | prefs | quit";

    /// <summary>
    /// Runs the command; returns false on quit.
    /// </summary>
    public static bool Run(string line)
    {
        // Only spaces separate words, and empty entries are dropped, so "  wait   2 " gives
        // ["wait", "2"], while a tab stays inside a word and the line falls through to the usage
        // text.
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            // A blank or all-space line does nothing and keeps the input loop going.
            return true;
        }
        string command = words[0];
        // rest is everything after the command word, trimmed, with its inner spacing kept, so
        // "click Start  Button" gives "Start  Button" and object names with spaces reach Click
        // whole.
        string rest = line.Trim().Substring(command.Length).Trim();
        int index;
        float x, y;

        if (command == "quit" && rest == "")
        {
            // Only a bare "quit" ends the loop; "quit now" prints the usage text and returns true.
            return false;
        }
        // Needs exactly one number, read in the invariant culture, so "wait 0.5" works and "wait
        // 0,5" prints the usage text.
        if (command == "wait" && words.Length == 2 && Number(words[1], out x))
        {
            Engine.Wait(x);
        }
        else if (command == "click" && rest != "")
        {
            Click(rest);
        }
        else if (command == "touch" && words.Length == 3 && Number(words[1], out x) && Number(words[2], out y))
        {
            // Needs exactly two numbers, x then y; a third word or a non-number sends the line to
            // the usage text.
            Engine.Touch(x, y);
        }
        else if (command == "release" && rest == "")
        {
            Engine.Release();
        }
        else if (command == "key" && rest == "escape")
        {
            Engine.PressKey(KeyCode.Escape);
        }
        else if (command == "focus" && (rest == "off" || rest == "on"))
        {
            // "on" passes true and "off" passes false; any other word prints the usage text.
            Engine.Focus(rest == "on");
        }
        else if (command == "tilt" && words.Length == 2 && Number(words[1], out x))
        {
            Engine.Tilt(x);
        }
        else if (command == "load" && rest != "")
        {
            // A rest that parses as an integer is used as a build index, and anything else as a
            // scene name, so a scene whose name is only digits cannot be loaded by name.
            if (int.TryParse(rest, out index))
            {
                Application.LoadLevel(index);
            }
            else
            {
                Application.LoadLevel(rest);
            }
            // As with Click, and with Main after its first load, Engine.Frame follows the load.
            Engine.Frame();
        }
        else if (command == "show" && rest == "")
        {
            Show();
        }
        else if (command == "prefs" && rest == "")
        {
            foreach (KeyValuePair<string, object> pref in Engine.Prefs)
            {
                // Invariant culture makes float values print with a dot whatever the machine's
                // locale.
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} = {1}", pref.Key, pref.Value));
            }
        }
        else
        {
            Console.WriteLine(Usage);
        }
        return true;
    }

    static bool Number(string word, out float value)
    {
        // NumberStyles.Float allows a sign, surrounding spaces, a decimal point and an exponent
        // but no thousands separator, so "1e2" reads as 100 and "1,000" fails.
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    /// <summary>
    /// A pointer click on the active object of that name, then one frame.
    /// </summary>
    static void Click(string name)
    {
        // When Engine.Click returns false, the message is printed and no frame runs.
        if (!Engine.Click(name))
        {
            Console.WriteLine("No active object named " + name);
            return;
        }
        Engine.Frame();
    }

    /// <summary>
    /// Prints every active text, each health, each shown sprite and each muted or playing sound.
    /// </summary>
    static void Show()
    {
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            // new Color(0.5f, 0.5f, 0.5f) has alpha 1, so a half-transparent grey text is not
            // marked as grey.
            bool grey = text.color == new Color(0.5f, 0.5f, 0.5f);
            Console.WriteLine(text.name + ": " + text.text + (grey ? " (grey)" : ""));
        }
        foreach (Health health in UnityEngine.Object.FindObjectsOfType<Health>())
        {
            Console.WriteLine(health.name + " health " + health.health.ToString(CultureInfo.InvariantCulture));
        }
        foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image>())
        {
            // Images with no sprite are skipped, and the same holds for sprite renderers below.
            if (image.sprite != null)
            {
                Console.WriteLine(image.name + " sprite " + image.sprite.name);
            }
        }
        foreach (SpriteRenderer renderer in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>())
        {
            if (renderer.sprite != null)
            {
                Console.WriteLine(renderer.name + " sprite " + renderer.sprite.name);
            }
        }
        foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType<AudioSource>())
        {
            // A source can print both lines when it is muted and playing at once.
            if (source.mute)
            {
                Console.WriteLine(source.name + " muted");
            }
            if (source.isPlaying)
            {
                Console.WriteLine(source.name + " playing");
            }
        }
    }
}
