// Stand-in for the Google Play Games plugin's platform: signs in the player named by the
// GPG_PLAYER environment variable and prints achievement progress instead of sending it.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    /// <summary>
    /// Social platform that Activate makes Social.Active.
    /// </summary>
    public class PlayGamesPlatform : ISocialPlatform
    {
        static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

        public ILocalUser localUser
        {
            get { return user; }
        }

        public static void Activate()
        {
            Social.Active = instance;
        }

        /// <summary>
        /// Prints the id and progress; the callback gets true only when a player is signed in.
        /// </summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.WriteLine("Achievement " + achievementID + ": " + progress);
            callback(user.authenticated);
        }
    }

    /// <summary>
    /// Sign-in succeeds when GPG_PLAYER names a player and fails when it is unset or empty.
    /// </summary>
    public class PlayGamesLocalUser : ILocalUser
    {
        public string userName { get; private set; }
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            userName = Environment.GetEnvironmentVariable("GPG_PLAYER");
            authenticated = !string.IsNullOrEmpty(userName);
            callback(authenticated);
        }
    }
}
