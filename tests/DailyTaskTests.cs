/*
 * Tests of the daily-task flow, driven through the player manager and the tasks popup. A fresh
 * player gets four tasks, one per group, one of which is the completed-all task. Plain tasks
 * advance only after three eggs have been opened, and finishing every plain task also completes
 * the all-tasks one. Rewards are claimed first from a task row and then with the claim-all button.
 * A second test checks that the reset countdown, restarted by reopening the popup after the reset
 * time, fires its end event once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DailyTaskTests
{
    /// <summary>
    /// Popup is the scene path of the tasks popup and ClaimAll is relative to it. ClaimAll is
    /// therefore used both with Find on the popup's transform and appended to Popup as an absolute
    /// path for Game.Press.
    /// </summary>
    const string Popup = "/Canvas/PopupController/PopupDailyTasks/", ClaimAll = "Popup/Panel/NotClaimedRewards/ClaimAllButton";

    [Fact]
    public void FourTasksADayProgressAndTheirRewardsAndTheAllTasksRewardAreClaimed()
    {
        PlayerManager player = Game.NewPlayer();
        GameObject claimAll = Game.Popup("PopupDailyTasks").transform.Find(ClaimAll).gameObject;
        Assert.False(claimAll.activeSelf);
        List<Task> tasks = player.GetDailyTasksAssigned().Values.ToList();
        // Groups 1 to 4 must each appear once in whatever order the dictionary yields them, hence
        // the sort before comparing.
        Assert.Equal(new[] { 1, 2, 3, 4 }, tasks.Select(t => t.taskGroup).OrderBy(g => g));
        // The completed-all task is left out because it completes through the other tasks, not
        // through IncreaseDailyTaskWithType.
        List<Task> plain = tasks.Where(t => t.taskType != "COMPLETED_TASK").ToList();

        // No progress before three eggs have been opened.
        player.IncreaseDailyTaskWithType(plain[0].taskType);
        Assert.Equal(0, player.GetDailyTasks()[plain[0].taskType]);
        for (int i = 0; i < 3; i++) player.IncrementEggsOpened();
        player.IncreaseDailyTaskWithType(plain[0].taskType);
        // Once the egg gate is open, one increment gives progress 1. A task needing a single step
        // is expected to read -1 instead, e.g. taskAmount 1 gives -1.
        Assert.Equal(plain[0].taskAmount == 1 ? -1 : 1, player.GetDailyTasks()[plain[0].taskType]);
        // Adding each task's full amount finishes every plain task, whatever step was already
        // taken.
        foreach (Task task in plain) player.IncreaseDailyTaskWithType(task.taskType, task.taskAmount);
        Assert.True(plain.All(t => player.IsTaskComplete(t.id)));
        Assert.True(player.IsTaskComplete(player.ReturnCompletedAllTask().id));

        Game.Press("/Canvas/DailyTaskButton");
        Assert.True(Game.Shown("PopupDailyTasks"));
        // The first row is the one claimed, and exactly one plain task counts as claimed
        // afterwards.
        TaskController row = Game.Popup("PopupDailyTasks").GetComponentsInChildren<TaskController>()[0];
        Assert.True(row.transform.Find("Claim").gameObject.activeSelf);
        int wealth = Wealth(player);
        Game.Press(row.transform.Find("Claim"));
        Assert.True(Wealth(player) > wealth);
        Assert.False(row.transform.Find("Claim").gameObject.activeSelf);
        Assert.Equal(1, plain.Count(t => player.IsTaskClaimed(t.id)));
        // The claim opened a reward popup, which is dismissed so the claim-all press reaches the
        // tasks popup.
        CloseReward();

        wealth = Wealth(player);
        Game.Press(Popup + ClaimAll);
        Assert.True(player.IsTaskClaimed(player.ReturnCompletedAllTask().id));
        Assert.True(Game.Shown("PopupDailyTasks"));
        Assert.False(claimAll.activeInHierarchy);
        // Two reward popups are closed here, each CloseReward finding whichever one is showing at
        // that moment.
        CloseReward();
        CloseReward();
        Assert.True(Wealth(player) > wealth);
        // Rewards.Find returns null only when none of the reward popups is visible.
        Assert.Null(Rewards.Find(Game.Shown));
    }

    [Fact]
    public void TheResetCountdownRestartedByReopeningTheTasksEndsOnce()
    {
        PlayerManager player = Game.NewPlayer();
        int ends = 0;
        // The handler is attached before any press, so every end of the countdown is counted.
        Game.Popup("PopupDailyTasks").GetComponent<TimerBehaviour>().OnTimerReachedZero += () => ends++;
        Game.Press("/Canvas/DailyTaskButton");
        Game.Press(Popup + "Popup/Panel/Close");
        // The reset time is put at now, so the reopened popup restarts a countdown that is already
        // due. Half a second of frames must then fire its end exactly once.
        player.player.timeToResetDailyTasks = DateTime.Now;
        Game.Press("/Canvas/DailyTaskButton");
        Engine.RunSeconds(0.5f);
        Assert.Equal(1, ends);
    }

    /// <summary>Coins, gems, toys and hats together: any reward raises it.</summary>
    static int Wealth(PlayerManager player)
    {
        return player.GetCoins() + player.GetPremiumCurrency() + player.GetcollectedToys().Count + player.GetOwnedHats().Count;
    }

    /// <summary>
    /// Reward popup names, searched in this order by CloseReward; the first one shown is closed.
    /// </summary>
    static readonly List<string> Rewards = new List<string> { "PopupGetCoin", "PopupGetGem", "PopupCollectEgg", "PopupGetHat" };

    static void CloseReward()
    {
        RewardTests.Close(Rewards.Find(Game.Shown));
    }
}
