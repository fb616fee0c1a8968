/*
 * Lists the player's daily tasks and the reward for completing all of them. Start waits for
 * initialization, then links the countdown's zero event to EnsureDailyTasks and PlayerManager's
 * task-completed event to CompletedAllTasks. It then creates a TaskController row for each
 * assigned task whose type differs from the all-tasks task. The all-tasks task controls the claim
 * button, the claimed-reward panel and whether the timer shows. RefreshInfo refreshes every row
 * and restarts the countdown to the daily reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupDailyTaskController : PopupBaseController
{
    [SerializeField]
    GameObject taskGO;

    [SerializeField]
    GameObject verticalGrid;

    /// <summary>
    /// The TimerBehaviour on this same GameObject, assigned in Start.
    /// </summary>
    TimerBehaviour timer;

    [SerializeField]
    GameObject timerGO;

    [SerializeField]
    GameObject claimAllTasksButtonGO;

    List<TaskController> tasks = new List<TaskController>();

    /// <summary>
    /// Config entry for the task of completing all tasks; its type filters the list and its id
    /// drives the claim state.
    /// </summary>
    Task TaskCompletedAllConfig;

    [SerializeField]
    GameObject ClaimedRewardsGO;

    [SerializeField]
    GameObject NotClaimedRewardsGO;

    [SerializeField]
    Text TextTimer;

    TimerBehaviour claimedTimer;

    IEnumerator Start()
    {
        while (!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }

        timer = gameObject.GetComponent<TimerBehaviour>();

        timer.OnTimerReachedZero += ChangeDailyTasks;

        Singleton<PlayerManager>.Instance.OnCompletedDailyTask += CompletedAllTasks;

        TaskCompletedAllConfig = Singleton<PlayerManager>.Instance.ReturnCompletedAllTask();

        foreach (KeyValuePair<string, Task> task in Singleton<PlayerManager>.Instance.GetDailyTasksAssigned())
        {
            // The filter uses type, not id, so any assigned task of that type is left out of the
            // rows.
            if (task.Value.taskType != TaskCompletedAllConfig.taskType)
            {
                GameObject t = Instantiate(taskGO, verticalGrid.transform, false);
                t.GetComponent<TaskController>().Init(task.Key, task.Value);
                tasks.Add(t.GetComponent<TaskController>());
            }
        }

        if (Singleton<PlayerManager>.Instance.IsTaskClaimed(TaskCompletedAllConfig.id))
        {
            ShowClaimedReward();
        }

        bool isAbleToClaimFinalPrize = Singleton<PlayerManager>.Instance.IsAbleToClaimRewardForAllTasks();
        // The timer and the claim button start in opposite states: while the final prize can be
        // claimed, the button shows and the timer hides.
        timerGO.SetActive(!isAbleToClaimFinalPrize);
        claimAllTasksButtonGO.SetActive(isAbleToClaimFinalPrize);
    }

    public void RefreshInfo()
    {
        foreach (TaskController t in tasks)
        {
            t.Refresh();
        }

        // When this countdown reaches zero, ChangeDailyTasks runs through the handler added in
        // Start.
        timer.StartCountdown(Singleton<PlayerManager>.Instance.GetTimeToResetDailyTask());
    }

    void ChangeDailyTasks()
    {
        Singleton<PlayerManager>.Instance.EnsureDailyTasks();
    }

    void CompletedAllTasks(string taskCompleted)
    {
        // The event fires for each completed task, but only the all-tasks id reveals the claim
        // button.
        if(taskCompleted == TaskCompletedAllConfig.id)
        {
            claimAllTasksButtonGO.SetActive(true);
        }
    }

    public void ClaimAllCompletedTasksButton()
    {
        // The claimed flag limits the reward to one grant. The task is marked claimed straight
        // after the reward is given, so later taps do nothing.
        if(!Singleton<PlayerManager>.Instance.IsTaskClaimed(TaskCompletedAllConfig.id))
        {
            Task task = Singleton<PlayerManager>.Instance.GetTaskFromAssigned(TaskCompletedAllConfig.id);
            Singleton<RewardManager>.Instance.RewardPlayerRandomAmountOfRewards(task.rewardId, task.rewardAmount);
            Singleton<PlayerManager>.Instance.MarkTaskAsClaimed(TaskCompletedAllConfig.id);
            ShowClaimedReward();
        }
    }

    private void ShowClaimedReward ()
    {
        ClaimedRewardsGO.SetActive(true);
        NotClaimedRewardsGO.SetActive(false);
        // After a claim, the countdown writes into the claimed panel's own timer text.
        timer.countdownText = TextTimer;
    }

    private void OnDestroy()
    {
        // Only the PlayerManager subscription is removed here, and the null check covers
        // PlayerManager no longer existing at destruction.
        if (Singleton<PlayerManager>.Instance != null)
        {
            Singleton<PlayerManager>.Instance.OnCompletedDailyTask -= CompletedAllTasks;
        }
    }


}
