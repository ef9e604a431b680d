// Stand-in for the Unity engine's social API: the active platform, its local user and
// achievement progress. Until a platform is activated, the default one signs nobody in.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        string userName { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    /// <summary>
    /// The default platform: it signs nobody in and answers false.
    /// </summary>
    public class GameCenterPlatform : ISocialPlatform, ILocalUser
    {
        public ILocalUser localUser { get { return this; } }
        public string userName { get { return ""; } }
        public void Authenticate(Action<bool> callback) { callback(false); }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;
    using UnityEngine.SocialPlatforms.GameCenter;

    public static class Social
    {
        static ISocialPlatform active;

        public static ISocialPlatform Active { get { return active ?? (active = new GameCenterPlatform()); } set { active = value; } }
        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }
    }
}
