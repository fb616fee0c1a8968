namespace SimpleAndroidNotifications
{
    /// <summary>
    /// The game's kinds of local notification, which LocalNotificationManager schedules.
    /// </summary>
    public static partial class NotificationManager
    {
        public enum NotificationsType
        {
            EGG_TIMER,
            MACHINE_RESET,
            RETENTION,
            DAILY_TASK,
            FREE_SLOT
        }
    }
}
