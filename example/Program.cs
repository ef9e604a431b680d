// The start: loads the splash scene and runs the commands typed on standard input.
using System;
using UnityEngine;

/// <summary>
/// Does the engine's and the phone's part for the game: scenes, frames, settings and input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.PrefsFile = "game.prefs";
        string language = Environment.GetEnvironmentVariable("SYSTEM_LANGUAGE");
        if (!string.IsNullOrEmpty(language))
        {
            Engine.Language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), language);
        }

        Application.LoadLevel(0);
        Engine.Frame();

        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null && Commands.Run(line))
        {
        }
    }
}
