/*
 * Shows or hides a badge for one NotifyButtons value by toggling every child of its object. It
 * waits for initialization, subscribes to NotificationButtonManager events and syncs with the
 * stored flag; OnEnable resyncs each time the object is shown, and a click clears the flag and
 * then shows the badge only if the flag is still set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NotifyController : MonoBehaviour
{
    public NotificationButtonManager.NotifyButtons button;
    private IEnumerator Start()
    {
        while (!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }

        // Both handlers are removed in OnDestroy.
        Singleton<NotificationButtonManager>.Instance.OnNotifyButton += Notify;
        if (button == NotificationButtonManager.NotifyButtons.ANY_NOTIFICATION)
        {
            // Removing before adding keeps this handler from being attached twice.
            Singleton<NotificationButtonManager>.Instance.OnSpecialNotifyButton -= SpecialNotify;
            Singleton<NotificationButtonManager>.Instance.OnSpecialNotifyButton += SpecialNotify;
        }
        // A notification raised before the subscription is read from the stored state.
        ChangeVisiblityContent(Singleton<NotificationButtonManager>.Instance.HasBeenNotified(button));
    }

    void Notify(NotificationButtonManager.NotifyButtons button)
    {
        // Unity's equality reports a destroyed component as null, so an event arriving after
        // destruction does nothing here.
        if(this == null)
        {
            return;
        }
        if (this.button == button)
        {
            ChangeVisiblityContent(true);
        }
    }

    void SpecialNotify(NotificationButtonManager.NotifyButtons button, bool visibility)
    {
        // Only the ANY_NOTIFICATION badge subscribes to this event, and it follows the visibility
        // the event carries.
        if (button == NotificationButtonManager.NotifyButtons.ANY_NOTIFICATION)
        {
            ChangeVisiblityContent(visibility);
        }
    }

    void OnEnable()
    {
        // The stored flag is read directly, so the badge matches notifications raised while the
        // object was hidden.
        ChangeVisiblityContent(Singleton<NotificationButtonManager>.Instance.HasBeenNotified(button));
    }

    void ChangeVisiblityContent(bool visibility)
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(visibility);
        }
    }

    public void OnClick()
    {
        Singleton<NotificationButtonManager>.Instance.RemoveNotify(button);
        // Visibility is read back after the removal, so an ANY_NOTIFICATION badge stays shown
        // while other buttons are still flagged.
        ChangeVisiblityContent(Singleton<NotificationButtonManager>.Instance.HasBeenNotified(button));
    }

    void OnDestroy()
    {
        if (Singleton<NotificationButtonManager>.Instance != null)
        {
            Singleton<NotificationButtonManager>.Instance.OnNotifyButton -= Notify;
            Singleton<NotificationButtonManager>.Instance.OnSpecialNotifyButton -= SpecialNotify;
        }
    }
}
