// Stand-in for the engine's social API: Social passes each call on to the active platform, which the scripts set
// (the sign-in plugin's GPGSocial).
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface IAchievement
    {
    }

    public interface IAchievementDescription
    {
    }

    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportProgress(string achievementID, double progress, Action<bool> callback);

        void ReportScore(long score, string board, Action<bool> callback);

        void ShowAchievementsUI();

        void LoadAchievements(Action<IAchievement[]> callback);

        void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback);
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        /// <summary>
        /// Null until a script sets it, so every call below throws until then; Unity instead falls
        /// back to a built-in platform when none is set.
        /// </summary>
        public static ISocialPlatform Active { get; set; }

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        public static void ShowAchievementsUI()
        {
            Active.ShowAchievementsUI();
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            Active.LoadAchievements(callback);
        }

        public static void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
        {
            Active.LoadAchievementDescriptions(callback);
        }
    }
}
