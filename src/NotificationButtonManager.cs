/*
 * Keeps a notified flag for each menu button and raises events so badge views can show or hide.
 * Notify sets a button's flag and, by default, the ANY_NOTIFICATION flag too, then raises
 * OnNotifyButton for both. RemoveNotify clears one flag and its indicator, and ANY_NOTIFICATION is
 * cleared, with OnSpecialNotifyButton raised, only once no other button is still flagged.
 * Completed daily tasks flag CHECKLIST.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class NotificationButtonManager : Singleton<NotificationButtonManager>
{
    public delegate void NotifyButton(NotifyButtons button);
    public event NotifyButton OnNotifyButton;
    public enum NotifyButtons
    {
        ANY_NOTIFICATION, HATS, CHECKLIST, STORE, WORLD, SPELL_WORD, SETTINGS, LEADERBOARD, STARTER_PACK_OFFER
    }

    public delegate void SpecialNotifyButton(NotifyButtons button, bool visibility);
    public event SpecialNotifyButton OnSpecialNotifyButton;

    private Dictionary<NotifyButtons, bool> NotifiedButtons = new Dictionary<NotifyButtons, bool>();

    public NotificationButtonManager()
    {

    }

    IEnumerator Start()
    {
        while (!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }
        Singleton<PlayerManager>.Instance.OnCompletedDailyTask += DailyTaskCompleted;
    }

    public void Notify(NotifyButtons button, bool notifySpecial = true)
    {
        if(!NotifiedButtons.ContainsKey(button)){
            NotifiedButtons.Add(button, false);
        }
        NotifiedButtons[button] = true;
        if (notifySpecial)
        {
            // With notifySpecial false only this button is flagged, and the combined badge keeps
            // its state.
            NotifiedButtons[NotifyButtons.ANY_NOTIFICATION] = true;
        }

        // Without subscribers the flags are still stored, and views read them later through
        // HasBeenNotified.
        if (OnNotifyButton != null)
        {
            OnNotifyButton(button);
            if (notifySpecial)
            {
                OnNotifyButton(NotifyButtons.ANY_NOTIFICATION);
            }
        }
    }

    /// <summary>
    /// A button that was never notified counts as not notified.
    /// </summary>
    public bool HasBeenNotified(NotifyButtons button)
    {
        if (NotifiedButtons.ContainsKey(button))
        {
            return NotifiedButtons[button];
        }
        return false;
    }

    public void RemoveNotify(NotifyButtons button)
    {
        Debug.Log("On remove notify");
        // Clearing ANY_NOTIFICATION directly only succeeds when no other button is still flagged.
        if (button == NotifyButtons.ANY_NOTIFICATION)
        {
            SpecialRemoveNotify();
            return;
        }
        // A button never notified has no key, so nothing is cleared and no event fires.
        if (NotifiedButtons.ContainsKey(button))
        {
            NotifiedButtons[button] = false;
            // Indicator ids are the enum names, the same strings NotifyIndicatorManager keys its
            // live objects by.
            Singleton<NotifyIndicatorManager>.Instance.Remove(button.ToString());
            SpecialRemoveNotify();
        }
    }

    void SpecialRemoveNotify()
    {
        // Example: with HATS and STORE flagged, removing HATS leaves STORE true, so
        // ANY_NOTIFICATION stays set and no event fires.
        bool otherNotified = false;
        foreach(KeyValuePair<NotificationButtonManager.NotifyButtons, bool> pair in NotifiedButtons)
        {
            if(pair.Key != NotifyButtons.ANY_NOTIFICATION)
            {
                otherNotified = otherNotified || pair.Value;
            }
        }

        if (!otherNotified)
        {
            // The indexer set adds the ANY_NOTIFICATION key if Notify never created it.
            NotifiedButtons[NotifyButtons.ANY_NOTIFICATION] = false;
            if (OnSpecialNotifyButton != null)
            {
                OnSpecialNotifyButton(NotifyButtons.ANY_NOTIFICATION, false);
            }
        }
    }

    void DailyTaskCompleted(string dailyTaskCompleted)
    {
        Notify(NotifyButtons.CHECKLIST);
    }

    void OnDisable()
    {
        if (Singleton<PlayerManager>.Instance != null)
        {
            Singleton<PlayerManager>.Instance.OnCompletedDailyTask -= DailyTaskCompleted;
        }
    }
}
