// Stand-in for the Google Play Games plug-in (GooglePlayGames): sign-in always succeeds, reported
// achievements and scores are kept in public dictionaries, saved games are files under persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        /// <summary>Achievement id to the last progress reported for it.</summary>
        public static readonly Dictionary<string, double> ReportedProgress = new Dictionary<string, double>();
        /// <summary>Leaderboard id to the last score reported on it.</summary>
        public static readonly Dictionary<string, long> ReportedScores = new Dictionary<string, long>();

        static PlayGamesPlatform instance;

        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance
        {
            get { return instance ?? (instance = new PlayGamesPlatform()); }
        }

        readonly LocalUser user = new LocalUser();
        readonly SavedGameClient savedGame = new SavedGameClient();

        /// <summary>The stand-in has nothing to configure.</summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        public ISavedGameClient SavedGame
        {
            get { return savedGame; }
        }

        public void SignOut()
        {
            user.authenticated = false;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            // The plug-in sends the score to the service. Here it is only recorded, and the
            // callback runs at once, before ReportScore returns.
            if (user.authenticated)
            {
                ReportedScores[board] = score;
            }
            callback(user.authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated)
            {
                ReportedProgress[achievementID] = progress;
            }
            callback(user.authenticated);
        }

        public void ShowAchievementsUI()
        {
            // Only logs this line, where the plug-in opens its achievements screen.
            Debug.Log("Play Games: achievements shown");
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("Play Games: leaderboards shown");
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            Debug.Log("Play Games: leaderboard " + leaderboardId + " shown");
        }

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        /// <summary>Each saved game is the file persistentDataPath/&lt;name&gt;.savedgame.</summary>
        class SavedGameClient : ISavedGameClient
        {
            public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
            {
                // The data source and conflict strategy are ignored, and the callback gets Success
                // at once. No file is written until CommitUpdate.
                callback(SavedGameRequestStatus.Success, new Metadata { path = Path.Combine(Application.persistentDataPath, filename + ".savedgame") });
            }

            public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
            {
                string path = ((Metadata)metadata).path;
                completedCallback(SavedGameRequestStatus.Success, File.Exists(path) ? File.ReadAllBytes(path) : new byte[0]);
            }

            public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
            {
                // updateForMetadata is ignored, so its description and played time are stored
                // nowhere, where the plug-in saves them with the game.
                File.WriteAllBytes(((Metadata)metadata).path, updatedBinaryData);
                callback(SavedGameRequestStatus.Success, metadata);
            }

            public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
            {
                // No picker is shown: the callback always gets UserClosedUI with null metadata at
                // once.
                callback(SelectUIStatus.UserClosedUI, null);
            }
        }

        class Metadata : ISavedGameMetadata
        {
            public string path;
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum DataSource { ReadCacheOrNetwork }

    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum ConflictResolutionStrategy { UseLongestPlaytime }

    public enum SavedGameRequestStatus { Success }

    public enum SelectUIStatus { SavedGameSelected, UserClosedUI }

    public interface ISavedGameMetadata
    {
    }

    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);

        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);
    }

    /// <summary>The description and played time to store with a saved game (kept, not shown anywhere).</summary>
    public class SavedGameMetadataUpdate
    {
        public string UpdatedDescription { get; private set; }
        public TimeSpan? UpdatedPlayedTime { get; private set; }

        public class Builder
        {
            readonly SavedGameMetadataUpdate update = new SavedGameMetadataUpdate();

            public Builder WithUpdatedDescription(string description)
            {
                update.UpdatedDescription = description;
                return this;
            }

            public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime)
            {
                update.UpdatedPlayedTime = newPlayedTime;
                return this;
            }

            public SavedGameMetadataUpdate Build()
            {
                return update;
            }
        }
    }
}
