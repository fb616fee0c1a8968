/*
 * Loads task definitions from the "Tasks" category into a dictionary keyed by task id, and returns
 * them by id or as a daily set keyed the same way. Task-type configs are fetched one at a time on
 * request and kept in a separate cache that does not depend on Init.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Task data loads lazily: GetRandomDailyTasks and GetTaskById run Init on first use.
/// </summary>
public class DailyTaskManager : Singleton<DailyTaskManager>
{
    private JsonData data;

    private Dictionary<string, TaskTypeConfig> taskTypeConfigs = new Dictionary<string, TaskTypeConfig>();

    /// <summary>
    /// Filled by Init; task ids must be unique, since Dictionary.Add throws on a repeated key.
    /// </summary>
    private Dictionary<string, Task> allTasks = new Dictionary<string, Task>();

    private void Init()
    {
        allTasks.Clear();

        // Assigning data is what marks the manager as loaded, because both lookups call Init only
        // while data is null.
        data = DAO.GetAllFromCategoryName("Tasks", "Task");
        foreach (JsonData taskJson in data)
        {
            Task atask = Task.Create(taskJson);
            allTasks.Add(atask.id, atask);
        }
    }

    public Task GetTaskById(string taskId)
    {
        if (data == null)
        {
            Init();
        }

        if (allTasks.ContainsKey(taskId))
        {
            return allTasks[taskId];
        }

        return null;
    }

    public Dictionary<string, Task> GetRandomDailyTasks(int amount = 4)
    {
        if (data == null)
        {
            Init();
        }

        Dictionary<string, Task> responseTasks = new Dictionary<string, Task>();

        // With fewer entries than requested, every task is returned, built afresh from the JSON
        // rather than taken from allTasks. Otherwise one task is taken from each group 1 through
        // amount; for example, amount 4 asks for groups 1, 2, 3 and 4.
        if (data.Count < amount)
        {
            foreach (JsonData taskJson in data)
            {
                Task atask = Task.Create(taskJson);
                responseTasks.Add(atask.id, atask);
            }
        }
        else
        {
            for (int i = 0; i < amount; i++)
            {
                Task atask = Task.GetTaskByGroup(i + 1, 1);
                responseTasks.Add(atask.id, atask);
            }
        }

        return responseTasks;
    }

    public TaskTypeConfig GetTaskTypeConfig(string taskType)
    {
        if (taskTypeConfigs.ContainsKey(taskType))
        {
            return taskTypeConfigs[taskType];
        }

        TaskTypeConfig toReturn = TaskTypeConfig.Create(DAO.SearchInsideCategoryByField("Tasks", "TaskTypeConfig", "taskType", taskType));

        // Only found configs are cached, so a missing type goes back to DAO on every call.
        if (toReturn != null)
        {
            taskTypeConfigs.Add(taskType, toReturn);
        }


        return toReturn;
    }
}
