/*
 * Fills a notification with a daily task's localized upper-case title and its progress. A tap
 * opens the daily tasks popup and dismisses the notification. Init must run before GoToDailyTasks,
 * because Init looks up and caches both the popup controller and the DismissAnimationBehaviour on
 * this object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FloatingNotifyBehaviour : MonoBehaviour
{
    [SerializeField]
    private Text amountText, taskName;
    [SerializeField]
    private GameObject checkGO;

    private Task task;
    private TaskTypeConfig taskTypeConfig;

    private PopupDailyTaskController pdtc;

    private DismissAnimationBehaviour dismissBehaviour;

    public void Init(Task task)
    {
        this.task = task;

        if (pdtc == null)
        {
            pdtc = Singleton<PopupManager>.Instance.GetPopup("PopupDailyTasks").GetComponent<PopupDailyTaskController>();
        }

        if (dismissBehaviour == null)
        {
            dismissBehaviour = gameObject.GetComponent<DismissAnimationBehaviour>();
        }

        taskTypeConfig = Singleton<DailyTaskManager>.Instance.GetTaskTypeConfig(task.taskType);
        taskName.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(taskTypeConfig.title).ToUpper();

        Dictionary<string, int> dailyTasks = Singleton<PlayerManager>.Instance.GetDailyTasks();
        // The indexer throws if the player's daily task map has no entry for this task type.
        int score = dailyTasks[task.taskType];

        // A stored -1 is shown as full progress. For example, with an amount of 5 it shows "5 / 5"
        // and the check mark.
        score = score == -1 ? task.taskAmount : score;

        amountText.text = score + " / " + task.taskAmount.ToString();

        checkGO.SetActive(score >= task.taskAmount);
    }

    public void GoToDailyTasks()
    {
        if (pdtc != null)
        {
            pdtc.RefreshInfo();

            // If the popup is already open, it is only refreshed and the notification is not
            // dismissed.
            if (pdtc.IsVisible())
                return;

            pdtc.ToggleVisibility();
        }

        if (dismissBehaviour != null)
        {
            dismissBehaviour.Dismiss();
        }
    }
}
