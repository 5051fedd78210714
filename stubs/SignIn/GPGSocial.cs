// Stand-in for the sign-in plugin's social platform; the sign-in service itself is not rebuilt. Authenticate
// signs the player in at once; while signed in, reported achievements unlock and each leaderboard keeps its best
// score. The state lasts for one run of the program.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SocialPlatforms
{
    public class GPGSocial : ISocialPlatform, ILocalUser
    {
        internal static bool signedIn;
        internal static readonly List<string> unlocked = new List<string>();
        internal static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

        class Reported : IAchievement, IAchievementDescription
        {
        }

        public ILocalUser localUser { get { return this; } }

        public bool authenticated { get { return signedIn; } }

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (signedIn && !unlocked.Contains(achievementID))
            {
                unlocked.Add(achievementID);
            }
            callback(signedIn);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn)
            {
                long best;
                bestScores[board] = bestScores.TryGetValue(board, out best) ? Math.Max(best, score) : score;
            }
            callback(signedIn);
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine("achievements: " + string.Join(", ", unlocked));
        }

        public void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback(unlocked.Select(id => new Reported()).ToArray<IAchievement>());
        }

        public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
        {
            callback(unlocked.Select(id => new Reported()).ToArray<IAchievementDescription>());
        }
    }
}
