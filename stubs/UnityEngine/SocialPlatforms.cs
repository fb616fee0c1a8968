// Stand-in for the engine's social-platform interfaces (UnityEngine.SocialPlatforms), as the
// Google Play Games stand-in implements them.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportScore(long score, string board, Action<bool> callback);

        void ReportProgress(string achievementID, double progress, Action<bool> callback);

        void ShowAchievementsUI();

        void ShowLeaderboardUI();
    }
}
