/*
 * Drives the game's startup and tracks connectivity and play time. The Start coroutine runs the
 * steps in a fixed order. It loads data, waits for localization, prefetching and the player, then
 * signs into Google Play. It then waits for any cloud load, for eggs, for purchasing and ads when
 * online, and for the final prefetch and notifications. After that it sets ready. Pause and resume
 * only save progress or cancel notifications once ready is true. InitThingsWithInternet lets other
 * code recheck connectivity and learn the result through the OnGoingOnline event.
 */
using Jalvinix.Common;
using SimpleAndroidNotifications;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InitializationManager : Singleton<InitializationManager>
{
    public bool ready = false;

    private bool internetConnected;
    private List<Notification> notifications = new List<Notification>();
    private List<Notification> retentionNotifications = new List<Notification>();
    private Notification resetMachineNotification;
    private bool startingInitThingsInternet = false;
    /// <summary>
    /// Reset when startup finishes and on each GetTimePlayed call, so it marks the start of the
    /// current measuring interval.
    /// </summary>
    private DateTime startPlaying = DateTime.Now;

    public delegate void GoingOnline(bool online);

    public event GoingOnline OnGoingOnline;

    public void InitThingsWithInternet()
    {
        // The check blocks for as long as the web request takes, up to the client's timeout.
        internetConnected = Utils.CheckForInternetConnection();
        if (Singleton<InitializationManager>.Instance.IsConnectionReady() && !startingInitThingsInternet)
        {
            // The flag is never cleared here, so later calls while online don't start the
            // coroutine again and raise no event.
            startingInitThingsInternet = true;
            StartCoroutine("_InitThingsWithInternet");
        }
        else if (!Singleton<InitializationManager>.Instance.IsConnectionReady())
        {
            if (OnGoingOnline != null)
            {
                OnGoingOnline(false);
            }
        }
    }

    private IEnumerator _InitThingsWithInternet()
    {
        // IAPController.IsReady also turns true when store initialization fails, so this wait ends
        // either way before listeners hear true.
        while (!Singleton<IAPController>.Instance.IsReady())
        {
            yield return null;
        }

        if (OnGoingOnline != null)
        {
            OnGoingOnline(true);
        }
    }

    private IEnumerator Start()
    {
        Application.targetFrameRate = 60;
        // DAO.Init is synchronous, so the wait below normally passes at once; every later step
        // reads from DAO.
        DAO.Init();

        internetConnected = Utils.CheckForInternetConnection();
        while (!DAO.ready)
        {
            yield return null;
        }
        while (!LocalizationManager.Instance.IsReady())
        {
            yield return null;
        }
        while (!PreFetchAndCacheThings.Instance.IsReady())
        {
            yield return null;
        }
        while (!PlayerManager.Instance.ready)
        {
            yield return null;
        }


        GooglePlayManager.Init();
        while (!GooglePlayManager.IsReady())
        {
            yield return null;
        }
        GooglePlayManager.LoginIntoGooglePlay(false);
        while (!GooglePlayManager.IsLoginReady())
        {
            yield return null;
        }

        // Signed in, the cloud save is loaded: the player is ready again once it is processed, or
        // once the player has answered the conflict popups.
        if (GooglePlayManager.Authenticated && GooglePlayManager.IsAvailable())
        {
            // ready is cleared so the loop below waits until the cloud save is processed, or until
            // the player has resolved conflicts.
            PlayerManager.Instance.ready = false;
            GooglePlayManager.LoadFromCloud();
            while (!PlayerManager.Instance.ready)
            {
                yield return null;
            }
        }

        while (!Singleton<EggManager>.Instance.IsReady())
        {
            yield return null;
        }

        // Purchasing and ads are set up only when the connection check in Start succeeded.
        if (Singleton<InitializationManager>.Instance.IsConnectionReady())
        {
            while (!Singleton<IAPController>.Instance.IsReady())
            {
                yield return null;
            }
            Singleton<AdManager>.Instance.Initialize();
        }

        // The second prefetch runs only after player, eggs and store are loaded, since it needs
        // their state.
        Singleton<PreFetchAndCacheThings>.Instance.PrefetchThingsAfterAllLoadedThings();

        while (!Singleton<PreFetchAndCacheThings>.Instance.IsReady())
        {
            yield return null;
        }

        while (!Singleton<LocalNotificationManager>.Instance.IsReady())
        {
            yield return null;
        }

        // Set last so that LocalizeMe and the pause handling see a fully initialized game.
        ready = true;
        startPlaying = DateTime.Now;

    }

    public bool IsReady()
    {
        return ready;
    }

    public bool IsConnectionReady()
    {
        return internetConnected;
    }

    void OnApplicationPause(bool pause)
    {
        if (ready == true)
        {
            if (pause)
            {
                OnPause();
            }
            else
            {
                OnResume();
            }
        }
    }

    private void OnPause()
    {
        // Progress is saved locally first, then the same progress bytes are pushed to the cloud.
        PlayerManager.Instance.SavePlayer();
        GooglePlayManager.SaveToCloud(PlayerManager.Instance.GetByteArrayProgress());
    }

    private void OnResume()
    {
        NotificationManager.CancelAll();
    }

    /// <summary>
    /// Hides the base method under new but calls it, so the singleton's quitting flag is still set.
    /// </summary>
    private new void OnApplicationQuit()
    {
        base.OnApplicationQuit();
    }


    /// <summary>
    /// Returns seconds since the last call, or since startup finished, and restarts the interval;
    /// calls 30 s and then 12 s apart return 30 and 12.
    /// </summary>
    public double GetTimePlayed()
    {
        double time = (DateTime.Now - startPlaying).TotalSeconds;
        startPlaying = DateTime.Now;
        return time;
    }
}
