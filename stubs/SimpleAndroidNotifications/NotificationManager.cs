// Stand-in for device notifications (SimpleAndroidNotifications): what is scheduled is kept in
// NotificationManager.Scheduled until cancelled.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SimpleAndroidNotifications
{
    public enum NotificationIcon { Clawg }

    public class NotificationParams
    {
        public int Id;
        public NotificationManager.NotificationsType Type;
        public TimeSpan Delay;
        public string Title;
        public string Message;
        public Color SmallIconColor;
        public NotificationIcon SmallIcon;
    }

    public static partial class NotificationManager
    {
        public static readonly List<NotificationParams> Scheduled = new List<NotificationParams>();
        static int nextId = 1000;

        /// <summary>Schedules a notification after <paramref name="delay"/>; an id of 0 gets a new one, above 1000. Returns the id.</summary>
        public static int SendWithAppIcon(NotificationsType type, TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon, int id = 0)
        {
            if (id == 0)
            {
                id = ++nextId;
            }
            Scheduled.Add(new NotificationParams { Id = id, Type = type, Delay = delay, Title = title, Message = message, SmallIconColor = smallIconColor, SmallIcon = smallIcon });
            return id;
        }

        public static void CancelAll()
        {
            Scheduled.Clear();
        }
    }
}
