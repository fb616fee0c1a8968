/*
 * Wraps Google Play Games for sign-in, cloud saves, leaderboards and achievements, and records the
 * sign-in state in PlayerManager. Init activates the platform only when Play Services reports
 * success, and the casts of Social.Active to PlayGamesPlatform rely on that. A cloud load runs
 * Open, SavedGameOpened, ReadBinaryData and SavedGameLoaded, then either replaces the player data
 * or falls back to the local save. A save runs Open and CommitUpdate, after which SavedGameWritten
 * reopens the slot so that SaveOpenedMetadata has a handle. The m_saving flag decides which branch
 * an open takes.
 */
using Jalvinix.Common;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public static class GooglePlayManager {
	public delegate void CompletedLogin();
    public static event CompletedLogin OnCompletedLogin;

	public delegate void CompletedLogout();
    public static event CompletedLogout OnCompletedLogout;

	/// <summary>
	/// initialized means Init has run, and available means the platform was activated; when Play
	/// Services is missing the first is true and the second false.
	/// </summary>
	private static bool initialized;
	private static bool available;
    private static PlayServicesErrorCodes errorCode;

	private static bool mSaving;
	private static string mAutoSaveName;

	/// <summary>
	/// Stored by OpenDataToSave's callback and committed by SaveOpenedMetadata; it stays null until
	/// the first successful open.
	/// </summary>
	private static ISavedGameMetadata metadataOpened;

	public static bool Authenticated {
		get { return Social.Active.localUser.authenticated; }
	}

	public static void Logout() {
        /// Para hacer signOut no se puede llamar a Social.logOut() sino que tienes que llamar a PlayGamesPlatform.Instance.SignOut();
        PlayGamesPlatform.Instance.SignOut();
        // Status 0 makes later LoginIntoGooglePlay calls skip authentication unless forced.
        Singleton<PlayerManager>.Instance.GooglePlayStatus (0);

        if (OnCompletedLogout != null)
        {
            OnCompletedLogout();
        }
    }

	public static string GetFilename() {
		return mAutoSaveName;
	}

	public static bool IsReady() {
		return initialized;
	}

	public static bool IsAvailable() {
		return available;
	}

    public static void Init() {
		// Play Services is queried on every call, before the initialized check; when it is
		// missing, Init still marks itself done without activating anything.
		if (!IsPlayServicesAvailable()) {
			initialized = true;
			return;
		}

        if (initialized) {
			return;
		}

		// Uses the default client configuration; Activate makes this platform the one behind
		// Social.Active.
		PlayGamesPlatform.DebugLogEnabled = false;
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
		available = true;

		initialized = true;
	}

    public static void LoginIntoGooglePlay(bool forced = false) {

        // Because && binds tighter than ||, this reads ((connection check passes or not available)
        // and status -1) or forced or status 1. Status 1 is set on success and 0 on failure or
        // logout, so for example status 0 without forced skips authentication.
        if ((Utils.CheckForInternetConnection() || !available) && Singleton<PlayerManager>.Instance.GetGooglePlayStatus() == -1 || forced || Singleton<PlayerManager>.Instance.GetGooglePlayStatus() == 1)
		{
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Singleton<PlayerManager>.Instance.GooglePlayStatus(1);
                    if (OnCompletedLogin != null)
                    {
                        OnCompletedLogin();
                    }
                }
                else
                {
                    Singleton<PlayerManager>.Instance.GooglePlayStatus(0);
                }

                // Set whatever the outcome, so IsLoginReady reports that the attempt has finished,
                // not that it succeeded.
                loginSuccessful = true;
            });
        }
        else
        {
            loginSuccessful = true;
        }
    }

    public static bool IsLoginReady() {
        return loginSuccessful;
    }

    private static void ProcessCloudData(byte[] cloudData) {
		// Null data keeps the local save, as a failed read does.
		if (cloudData == null) {
            Singleton<PlayerManager>.Instance.LoadFallback();
            return;
		}
            
        // The whole cloud string is passed to MergeWith.
        string cloud = Utils.GetString(cloudData);
        MergeWith(cloud);
	}

	public static void LoadFromCloud() {
		Debug.Log ("Loading game progress from the cloud." + Authenticated);
        // Clearing m_saving makes SavedGameOpened read the slot instead of writing it.
        m_saving = false;
        ((PlayGamesPlatform) Social.Active).SavedGame.OpenWithAutomaticConflictResolution(m_saveName, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);
	}

    public static void OpenDataToSave() {
        if (Authenticated) {
            
            ((PlayGamesPlatform) Social.Active).SavedGame.OpenWithAutomaticConflictResolution(m_saveName, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime,
                (status, game) => {
                    // Only a successful open replaces metadataOpened; a failed one keeps the
                    // previous handle.
                    if (status == SavedGameRequestStatus.Success) {
                        metadataOpened = game;
                    }
                    else {
                        Debug.Log("Metadata couldn't be opened: " + status);
                    }
                });
        }
        else {
            Debug.Log("Not authenticated!");
        }
    }

    public static void SaveOpenedMetadata() {
        
        // Commits the player's current progress bytes, not dataToSave, with the played time from
        // PlayerManager, and needs metadataOpened from a completed OpenDataToSave. Clearing
        // dataToSave also drops any bytes queued by SaveToCloud.
        SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder();
        builder.WithUpdatedPlayedTime(Singleton<PlayerManager>.Instance.GetPlayTime());
        builder.WithUpdatedDescription("Clawbert game data");
        SavedGameMetadataUpdate updatedMetadata =builder.Build();
        ((PlayGamesPlatform) Social.Active).SavedGame.CommitUpdate(metadataOpened, updatedMetadata, Singleton<PlayerManager>.Instance.GetByteArrayProgress(), SavedGameWritten);
        dataToSave = null;
    }

    /// <summary>
    /// Name of the single saved-game slot that every open call here uses.
    /// </summary>
    private static string m_saveName = "clawbert_save_game";

    /// <summary>
    /// True while the last request was a save; SaveToCloud sets it and only LoadFromCloud clears
    /// it.
    /// </summary>
    private static bool m_saving;

    private static bool loginReady;

    /// <summary>
    /// Bytes waiting for the open that SaveToCloud started; cleared once they are committed.
    /// </summary>
    private static byte[] dataToSave;

    private static bool loginSuccessful;

    public static void SaveToCloud(byte[] data) {
       

        // Without authentication the data is dropped and nothing is opened.
        if (Authenticated) {
            m_saving = true;
            dataToSave = data;
           
            ((PlayGamesPlatform) Social.Active).SavedGame.OpenWithAutomaticConflictResolution(m_saveName, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);
        }
        else {
        }
    }

    /// <summary>
    /// On a successful open, a save commits the pending bytes with the current played time, and a
    /// load reads the binary data; conflicts were already settled by keeping the longest playtime.
    /// Any failed open, whether for a save or a load, loads the local fallback.
    /// </summary>
    private static void SavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game) {
		if (status == SavedGameRequestStatus.Success) {
			if (m_saving) {
                UnityEngine.Debug.Log (dataToSave);

                // Nothing is committed when no bytes are pending, for example after
                // SaveOpenedMetadata has cleared them.
                if (dataToSave == null) {
                    return;
				}

                byte[] savedData = dataToSave;

				SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder();
                builder.WithUpdatedPlayedTime(Singleton<PlayerManager>.Instance.GetPlayTime());
				builder.WithUpdatedDescription("Clawbert game data");
				SavedGameMetadataUpdate updatedMetadata = builder.Build();
				((PlayGamesPlatform) Social.Active).SavedGame.CommitUpdate(game, updatedMetadata, savedData, SavedGameWritten);
                dataToSave = null;
			} else {
                UnityEngine.Debug.Log ("Reading profile");
                ((PlayGamesPlatform) Social.Active).SavedGame.ReadBinaryData(game, SavedGameLoaded);
			}
		} else {
            Debug.LogWarning ("Error opening game: " + status);
            Singleton<PlayerManager>.Instance.LoadFallback();
        }
    }

    private static void SavedGameLoaded(SavedGameRequestStatus status, byte[] data) {
        if (status == SavedGameRequestStatus.Success) {
            ProcessCloudData(data);
        }
        else {
            Singleton<PlayerManager>.Instance.LoadFallback();
        }
    }

    private static void SavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game) {
        if (status == SavedGameRequestStatus.Success) {
        }
        else {
            
        }
        // Reopens the slot whatever the write status, so that metadataOpened holds a fresh handle
        // for the next SaveOpenedMetadata.
        OpenDataToSave();
    }



    private static string saveString = string.Empty;

    private static int tries = 3;

    private static void MergeWith(string other) {
        // saveString keeps the last cloud string, and the player data is handed to
        // ReplacePlayerData as one whole string.
        saveString = other;
        Singleton<PlayerManager>.Instance.ReplacePlayerData(other);
    }

    public static void ShowSelectUI()
    {
        bool allowCreateNew = true;
        bool allowDelete = true;
        // The picker shows at most five saves and lets the player create or delete them.
        uint maxNumberOfSavesToShow = 5;

        string uiTitle = "Select saved game";

        ISavedGameClient saveClient = PlayGamesPlatform.Instance.SavedGame;
        saveClient.ShowSelectSavedGameUI(uiTitle, maxNumberOfSavesToShow, allowCreateNew, allowDelete, OnSavedGameSelected);

    }
    public static void OnSavedGameSelected(SelectUIStatus status, ISavedGameMetadata game)
    {
        if (status == SelectUIStatus.SavedGameSelected)
        {
        }
        else
        {
        }
    }

    /// <summary>
    /// Cast from the int that isGooglePlayServicesAvailable returns; codes not listed here still
    /// cast, as unnamed values.
    /// </summary>
    private enum PlayServicesErrorCodes {
        success = 0, /*< SUCCESS */
        service_missing = 1, /*< SERVICE MISSING */
        update_required = 2, /*< SERVICE VERSION UPDATE REQUIRED */
        service_disabled = 3, /*< SERVICE DISABLED */
        service_invalid = 9, /*< SERVICE INVALID */
        service_updating = 18, /*< SERVICE UPDATING */
    }

    public static bool IsPlayServicesAvailable() {
        // Calls GoogleApiAvailability.getInstance().isGooglePlayServicesAvailable over JNI with
        // Unity's current activity, and only code 0 counts as available.
        AndroidJavaClass googleApiAvailability = new AndroidJavaClass("com.google.android.gms.common.GoogleApiAvailability");
        AndroidJavaObject googleApi = googleApiAvailability.CallStatic<AndroidJavaObject>("getInstance");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        int value = googleApi.Call<int>("isGooglePlayServicesAvailable", activity);
        errorCode = (PlayServicesErrorCodes) value;
        Debug.Log("CLAWBERT IsPlayServicesAvailable value=" + value);
        return value == (int) PlayServicesErrorCodes.success;

    }



    public static void ReportScore(int score, string leaderboard)
    {
        Debug.Log("CLAWBERT ReportScore with leaderboard=" + leaderboard);
        Social.ReportScore(score, leaderboard,
                       (bool success) => {
                           if (success)
                           {
                               Debug.Log("CLAWBERT Score reported");
                           }
                           else
                           {
                               Debug.Log("CLAWBERT Score not reported");
                           }
                       });
    }

    public static void ShowLeaderboardUI(string leaderboard = null)
    {
        Debug.Log("CLAWBERT ShowLeaderboardUI with leaderboard=" + leaderboard);

        // Null shows the list of all leaderboards through the generic Social API; an id opens that
        // board directly.
        if (leaderboard == null)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboard);
        }
    }

    public static void ReportProgress(string achievementId, float totalProgress = 100f, System.Action<bool> callback = null)
    {
        // The default of 100 reports the achievement as complete, and the callback receives the
        // same success flag after logging.
        Social.ReportProgress(achievementId, (double)totalProgress, (bool success) =>
        {
            if (success)
            {
                Debug.Log("CLAWBERT Achievement reported successfully");
            }
            else
            {
                Debug.Log("CLAWBERT Achievement not reported");
            }

            if (callback != null)
            {
                callback(success);
            }
        });
    }

    public static void ShowAchievementsUI()
    {
        Social.ShowAchievementsUI();
    }
}
