/*
 * Tests that pausing schedules local reminders through the notification manager, whose Scheduled
 * list the tests read, and that resuming cancels them. The first test checks the order of the five
 * reminders and their delays against an egg's hatch time. The second turns notifications off in
 * settings and expects nothing to be scheduled.
 */
using System;
using System.Linq;
using SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Type = SimpleAndroidNotifications.NotificationManager.NotificationsType;

public class NotificationTests
{
    [Fact]
    public void PauseSchedulesTheRemindersAndResumeCancelsThem()
    {
        PlayerManager player = Game.NewPlayer();
        // A finish of DateTime.MinValue leaves the rare egg its whole wait, so its slot time lies
        // in the future and an egg reminder is due.
        Singleton<EggManager>.Instance.EggToHatch(Singleton<EggManager>.Instance.GetOneById("EGG_RARE_01"), DateTime.MinValue);
        Engine.Run(2);
        Assert.True(player.GetSlotContent(0).time > DateTime.Now);

        Engine.Pause(true);
        Type[] types = NotificationManager.Scheduled.Select(n => n.Type).ToArray();
        Assert.Equal(new[] { Type.EGG_TIMER, Type.MACHINE_RESET, Type.RETENTION, Type.RETENTION, Type.DAILY_TASK }, types);
        NotificationParams egg = NotificationManager.Scheduled[0];
        // The egg reminder's delay from now must land within two seconds of the hatch time.
        Assert.InRange((DateTime.Now + egg.Delay - player.GetSlotContent(0).time).TotalSeconds, -2, 2);
        // The first retention reminder is set one day ahead.
        Assert.InRange(NotificationManager.Scheduled[2].Delay.TotalHours, 23.99, 24.01);
        Assert.All(NotificationManager.Scheduled, n => Assert.True(n.Delay > TimeSpan.Zero && !n.Title.StartsWith("notification_")));

        Engine.Pause(false);
        Assert.Empty(NotificationManager.Scheduled);
    }

    [Fact]
    public void NotificationsTurnedOffInSettingsScheduleNone()
    {
        Game.NewPlayer();
        NotificationManager.CancelAll(); // what an earlier test's pause may have left
        Game.Press("/Canvas/SettingsButton");
        Toggle toggle = GameObject.Find("/Canvas/PopupController/PopupSettings/Popup/Panel/NotificationsToggle").GetComponent<Toggle>();
        Assert.True(toggle.isOn);
        toggle.isOn = false;
        Game.Press(Game.Popup("PopupSettings").transform.Find("Popup/Panel/Close"));

        Engine.Pause(true);
        Assert.Empty(NotificationManager.Scheduled);
        Engine.Pause(false);
    }
}
