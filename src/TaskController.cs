/*
 * Displays one daily task row. Init loads the task type config, replaces the icon, subscribes to
 * the task-completed event and fills the texts. Refresh re-reads progress and toggles the
 * completed mark, the animation and blinking, and the progress bar. ClaimReward grants the reward
 * and marks the task claimed. Progress comes from the player's daily task map keyed by task type,
 * where -1 is shown with the completed text. Init must run before Refresh or ClaimReward, which
 * both use task and taskConfig.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TaskController : MonoBehaviour
{
    [SerializeField]
    private Text title, description, amount;

    [SerializeField]
    private GameObject taskCompletedGO;

    [SerializeField]
    private Animator taskCompletedAnimator;

    [SerializeField]
    private BlinkingColorBehaviour blinkingColorBehaviour;

    [SerializeField]
    private GameObject claim;

    [SerializeField]
    private Slider amountOfTaskCompleted;

    [SerializeField]
    private Transform iconTransform;

    [SerializeField]
    private GameObject unlockingBarGO;

    // Keep track of of the dailytask key
    private string taskKey;

    private int howMany;
    private Task task;
    private TaskTypeConfig taskConfig;

    // Use this for initialization
    public void Init(string key, Task task)
    {
        this.task = task;
        taskKey = key;
        taskConfig = TaskTypeConfig.Create(DAO.SearchInsideCategoryByField("Tasks", "TaskTypeConfig", "taskType", task.taskType));
        // A repeated Init replaces the icon rather than adding a second one.
        Jalvinix.Common.Utils.RemoveAllChildren(iconTransform);
        Instantiate(Resources.Load(taskConfig.icon) as GameObject, iconTransform, false);

        Singleton<PlayerManager>.Instance.OnCompletedDailyTask -= TaskCompleted;
        Singleton<PlayerManager>.Instance.OnCompletedDailyTask += TaskCompleted;

        this.howMany = task.taskAmount;
        SetTexts();
    }

    public void Refresh()
    {
        SetTexts();
        // This is true when the task is complete or when it is claimed.
        bool isCompletedAndClaimed = 
            Singleton<PlayerManager>.Instance.IsTaskComplete(task.id) ||
            Singleton<PlayerManager>.Instance.IsTaskClaimed(task.id);
        taskCompletedGO.SetActive(isCompletedAndClaimed);
        // The animation and blinking run only for a task that is complete but not yet claimed.
        ActivateTaskCompletedAnimator(isCompletedAndClaimed && !Singleton<PlayerManager>.Instance.IsTaskClaimed(task.id));

        // The progress bar is hidden once the task is complete or claimed.
        unlockingBarGO.SetActive(!isCompletedAndClaimed);
    }

    private void SetTexts()
    {
        Dictionary<string, int> dailyTasks = Singleton<PlayerManager>.Instance.GetDailyTasks();

        // string.Format puts howMany into any {0} in the localized text.
        title.text = string.Format(Singleton<LocalizationManager>.Instance.GetLocalizationText(taskConfig.title), howMany);
        description.text = string.Format(Singleton<LocalizationManager>.Instance.GetLocalizationText(taskConfig.description), howMany);

        // The indexer throws if the map has no entry for this task type.
        if (dailyTasks[task.taskType] == -1)
            amount.text = Singleton<LocalizationManager>.Instance.GetLocalizationText("taskprefab_completed");
        else
            amount.text = dailyTasks[task.taskType] + " / " + howMany.ToString();

        // For example, 3 of 5 gives 0.6. A -1 entry gives a negative value, which the Slider
        // clamps to its minimum.
        amountOfTaskCompleted.value = (float)dailyTasks[task.taskType] / (float)howMany;
        claim.SetActive(Singleton<PlayerManager>.Instance.IsTaskComplete(task.id));
    }

    public void ClaimReward()
    {
        // Reward player
        Singleton<RewardManager>.Instance.RewardPlayerRandomAmountOfRewards(task.rewardId, task.rewardAmount);
        claim.SetActive(false);

        // Mark as claimed
        Singleton<PlayerManager>.Instance.MarkTaskAsClaimed(task.id);

        taskCompletedGO.SetActive(true);
        ActivateTaskCompletedAnimator(false);
    }

    /// <summary>
    /// Turning this off also stops the blinking, which restores the image color. It also resets the
    /// animator object's rotation and scale, because a disabled Animator leaves the transform where
    /// the animation stopped.
    /// </summary>
    private void ActivateTaskCompletedAnimator(bool activate)
    {
        if (taskCompletedAnimator != null)
            taskCompletedAnimator.enabled = activate;

        if (blinkingColorBehaviour != null)
        {
            blinkingColorBehaviour.enabled = activate;
            
            if (!activate)
            {
                blinkingColorBehaviour.StopBlinking();
            }
        }

        if (!activate && taskCompletedAnimator != null)
        {
            taskCompletedAnimator.gameObject.transform.localRotation = Quaternion.identity;
            taskCompletedAnimator.gameObject.transform.localScale = Vector3.one;
        }
    }

    //Delegate
    private void TaskCompleted(string taskCompleted)
    {
        if (taskKey == taskCompleted)
        {
            // Completion is rechecked rather than assumed, since the event only carries the task
            // key.
            claim.SetActive(Singleton<PlayerManager>.Instance.IsTaskComplete(task.id));
        }
    }

    void OnDestroy()
    {
        if (Singleton<PlayerManager>.Instance != null)
        {
            Singleton<PlayerManager>.Instance.OnCompletedDailyTask -= TaskCompleted;
        }
    }
}
