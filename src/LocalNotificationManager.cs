/*
 * Schedules Android local notifications from notification texts stored under
 * Parameters/Notification, grouped by their type field. Start waits for InitializationManager,
 * then loads the egg-timer, machine-reset, retention and free-slot lists once. When the app is
 * paused, OnApplicationPause cancels every pending notification and OnPause schedules a fresh set:
 * one egg notification for the slot that finishes last, one machine-reset notice, every retention
 * entry and the daily-task reminder. Resuming cancels them again, so notifications stay pending
 * only while the app is in the background, and only when the localNotification preference is
 * "True" and no ad is showing.
 */
using LitJson;
using Newtonsoft.Json;
using SimpleAndroidNotifications;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LocalNotificationManager : Singleton<LocalNotificationManager>
{
    /// <summary>
    /// Shared random source that picks one text from a list when a type has several entries.
    /// </summary>
    System.Random rnd = new System.Random();
    List<Notification> eggNotifications = new List<Notification>();
    /// <summary>
    /// Stays null until Start loads it, which the reset setup checks for.
    /// </summary>
    List<Notification> resetMachineNotification;
    List<Notification> retentionNotifications = new List<Notification>();
    List<Notification> freeSlotNotification;
    bool ready = true;
    public LocalNotificationManager()
    {

    }

    public bool IsReady()
    {
        return ready;
    }

    /// <summary>
    /// Coroutine that polls once per frame until InitializationManager reports ready, so the DAO
    /// lookups below run only after initialization.
    /// </summary>
    IEnumerator Start()
    {
        while (!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }

        // Each Create call turns every JSON entry whose type field matches into a list of
        // notification texts.
        eggNotifications = Notification.Create(DAO.SearchInsideCategoryByFieldList("Parameters", "Notification", "type", "EGG_TIMER"));
        resetMachineNotification = Notification.Create(DAO.SearchInsideCategoryByFieldList("Parameters", "Notification", "type", "MACHINE_RESET"));
        retentionNotifications = Notification.Create(DAO.SearchInsideCategoryByFieldList("Parameters", "Notification", "type", "RETENTION"));
        freeSlotNotification = Notification.Create(DAO.SearchInsideCategoryByFieldList("Parameters", "Notification", "type", "FREE_SLOT"));
        ready = true;
    }

    void SetupEggNotification()
    {
        // Null entries are dropped here, so only occupied slots are compared for the egg timer.
        List<PlayerSlotContains> slotsWithEggs = Singleton<PlayerManager>.Instance.GetAllSlots();
        List<PlayerSlotContains> validSlots = new List<PlayerSlotContains>();
        foreach (var slot in slotsWithEggs)
        {
            if (slot != null)
            {
                validSlots.Add(slot);
            }
        }

        // With no occupied slot, no egg notification is scheduled.
        if (validSlots.Count == 0)
        {
            Debug.Log("No valid player slots to check for egg notification!");
            return;
        }

        validSlots = validSlots.OrderBy(x => x.time).ToList();

        int notId = 1;
        // The list is sorted by time, and the loop then keeps the slot with the greatest time, so
        // one notification covers the slot that finishes last. Example: slots ending at 10:10 and
        // 10:30 with the clock at 10:00 give the 10:30 slot and a 30 minute delay below.
        PlayerSlotContains latestSlot = validSlots[0];
        for (int i = 1; i < validSlots.Count; i++)
        {
            if (validSlots[i] != null && validSlots[i].time > latestSlot.time)
            {
                latestSlot = validSlots[i];
            }
        }

        if (latestSlot != null && eggNotifications != null && eggNotifications.Count > 0)
        {
            // Next(Count) returns 0 to Count-1, so with three texts one of indexes 0, 1 or 2 is
            // used.
            int randomSelector = rnd.Next(eggNotifications.Count);
            Debug.Log(eggNotifications.Count + " " + randomSelector);
            Notification not = eggNotifications[randomSelector];
            // If the slot's time has already passed, the span is zero or negative and nothing is
            // sent, though the log below still runs.
            TimeSpan tempTime = latestSlot.time - DateTime.Now;
            if (tempTime.TotalSeconds > 0)
            {
                // The delay, localized title and message, colour and app icon go to the plugin,
                // with notId 1 as this notification's id.
                SimpleAndroidNotifications.NotificationManager.SendWithAppIcon(
                                                                    NotificationManager.NotificationsType.EGG_TIMER,
                                                                    tempTime,
                                                                    Singleton<LocalizationManager>.Instance.GetLocalizationText(not.title),
                                                                    Singleton<LocalizationManager>.Instance.GetLocalizationText(not.message),
                                                                    new Color(0, 0.6f, 1), NotificationIcon.Clawg,
                                                                    notId
                                                                    );
            }

            Debug.Log("NOTIFICATION: " + latestSlot.element + " " + latestSlot.index);
            notId++;
        }
    }

    void SetupResetMachineContentNotification()
    {
        // Skipped when Start has not loaded the reset texts yet.
        if (resetMachineNotification != null)
        {
            // CalculateNextMachineReset can return null, and a reset time already in the past
            // schedules nothing.
            DateTime? time = Singleton<PlayerManager>.Instance.CalculateNextMachineReset();
            if (time != null)
            {
                if (time != null && time.Value > DateTime.Now)
                {
                    // Both a time-0 and a time-1 entry must exist among the MACHINE_RESET texts,
                    // because First throws InvalidOperationException when its Where finds none.
                    TimeSpan spanTime = time.Value - DateTime.Now;
                    // The message is read from the time-0 entry and the title from the time-1 entry.
                    Notification tempNotMessage = resetMachineNotification.Where(x => x.time == 0).First();
                    Notification tempNotTitle = resetMachineNotification.Where(x => x.time == 1).First();
                    Debug.Log("NOTIFICATION: " + spanTime + " " + tempNotMessage.message + " " + tempNotTitle.title);

                    SimpleAndroidNotifications.NotificationManager.SendWithAppIcon(
                                                                        NotificationManager.NotificationsType.MACHINE_RESET,
                                                                        spanTime,
                                                                        Singleton<LocalizationManager>.Instance.GetLocalizationText(tempNotTitle.title),
                                                                        Singleton<LocalizationManager>.Instance.GetLocalizationText(tempNotMessage.message),
                                                                        new Color(0, 0.6f, 1), NotificationIcon.Clawg
                                                                        );
                }
            }
        }
    }

    void SetupRetentionNotification()
    {
        // Every retention entry is scheduled with its own delay, reading the entry's time field as
        // seconds from now. Example: time 86400 gives a span of about one day.
        foreach (Notification tempNotification in retentionNotifications)
        {
            DateTime timeToSend = DateTime.Now.AddSeconds(tempNotification.time);
            // The span equals that number of seconds, less any clock ticks between the two
            // DateTime.Now reads.
            TimeSpan spanTime = timeToSend - DateTime.Now;
            SimpleAndroidNotifications.NotificationManager.SendWithAppIcon(
                                                                            NotificationManager.NotificationsType.RETENTION,
                                                                            spanTime,
                                                                            Singleton<LocalizationManager>.Instance.GetLocalizationText(tempNotification.title),
                                                                            Singleton<LocalizationManager>.Instance.GetLocalizationText(tempNotification.message),
                                                                            new Color(0, 0.6f, 1), NotificationIcon.Clawg
                                                                            );
        }
    }

    void SetupDailyChecklistNotification()
    {
        // Unlike the other types, the single DAILY_TASK entry is read from the DAO on each call
        // rather than in Start.
        Notification tempNotification = Notification.Create(DAO.SearchInsideCategoryByField("Parameters", "Notification", "type", "DAILY_TASK"));
        DateTime timeToSend = Singleton<PlayerManager>.Instance.GetTimeToResetDailyTask();
        // The delay runs until the player's next daily-task reset time.
        TimeSpan spanTime = timeToSend - DateTime.Now;
        SimpleAndroidNotifications.NotificationManager.SendWithAppIcon(
                                                                        NotificationManager.NotificationsType.DAILY_TASK,
                                                                        spanTime,
                                                                        Singleton<LocalizationManager>.Instance.GetLocalizationText(tempNotification.title),
                                                                        Singleton<LocalizationManager>.Instance.GetLocalizationText(tempNotification.message),
                                                                        new Color(0, 0.6f, 1), NotificationIcon.Clawg
                                                                        );
    }

    void SetupFreeSlotsNotification()
    {
        // Checks the first GetPlayerSlots() entries of the slot list, where any null entry counts
        // as a free slot; the list needs at least that many entries or the index throws.
        List<PlayerSlotContains> slotContent = Singleton<PlayerManager>.Instance.GetAllSlots();
        bool free = false;
        for (int i = 0; i <  Singleton<PlayerManager>.Instance.GetPlayerSlots(); i++)
        {
            if(slotContent[i] == null)
            {
                free = true;
            }
        }
        if (free)
        {
            // One free-slot text is chosen at random and sent after the delay that GetTimeSpan(10,
            // "s") returns.
            Notification tempNotification = freeSlotNotification[rnd.Next(freeSlotNotification.Count)];
        
            SimpleAndroidNotifications.NotificationManager.SendWithAppIcon(
                                                                            NotificationManager.NotificationsType.FREE_SLOT,
                                                                            Jalvinix.Common.Utils.GetTimeSpan(10, "s"),
                                                                            Singleton<LocalizationManager>.Instance.GetLocalizationText(tempNotification.title),
                                                                            Singleton<LocalizationManager>.Instance.GetLocalizationText(tempNotification.message),
                                                                            new Color(0, 0.6f, 1), NotificationIcon.Clawg
                                                                            );
        }
    }

    /// <summary>
    /// Unity calls this with true when the app goes to the background and with false when it
    /// returns.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        Debug.Log("++++" + Singleton<InitializationManager>.Instance.IsReady() + " " + PlayerPrefs.GetString("localNotification", "True") + " " + !Singleton<AdManager>.Instance.isShowingAd);
        // The localNotification preference counts as on when never set, because its default is
        // "True"; while AdManager reports an ad showing, pending notifications are left untouched.
        if (Singleton<InitializationManager>.Instance.IsReady() && PlayerPrefs.GetString("localNotification", "True") == "True" && !Singleton<AdManager>.Instance.isShowingAd)
        {
            // Cancelling first keeps a pause from stacking a second copy of the same
            // notifications, and on resume leaves nothing pending while the game is open.
            SimpleAndroidNotifications.NotificationManager.CancelAll();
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

    void OnPause()
    {
        Debug.Log("Setting up notifications");
        SetupEggNotification();
        SetupResetMachineContentNotification();
        SetupRetentionNotification();
        SetupDailyChecklistNotification();
    }

    void OnResume()
    {
    }
}
