using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

/// <summary>
/// Dao for Task entity, it holds the data in a JsonData but also exposes it via
/// public properties based on the entity fields.
/// </summary>
public class Task : BaseDAO
{
    /// <summary>
    /// Static factory method to create a Dao based on the passed JsonData.
    /// Expected to find the fields 'id', 'taskType', ' taskAmount', 'rewardId', 'taskGroup', 
    /// 'rewardAmount'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")[0]) </example>
    /// <param name="passedData"> A JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory")[0]. </param>
    /// <returns> An instance of the Dao class with the proper found data. </returns>
    public static Task Create(JsonData passedData) 
    {
        // The taskAmount key is read with a leading space, " taskAmount"; data written as plain
        // "taskAmount" leaves the field at zero.
        return new Task()
        {
            data = passedData,
            id = passedData.Keys.Contains("id") ? passedData["id"].ToString() : string.Empty,
            taskType = passedData.Keys.Contains("taskType") ? passedData["taskType"].ToString() : string.Empty,
            taskAmount = passedData.Keys.Contains(" taskAmount") ? int.Parse(passedData[" taskAmount"].ToString()) : 0,
            rewardId = passedData.Keys.Contains("rewardId") ? passedData["rewardId"].ToString() : string.Empty,
            taskGroup = passedData.Keys.Contains("taskGroup") ? int.Parse(passedData["taskGroup"].ToString()) : 0,
            rewardAmount = passedData.Keys.Contains("rewardAmount") ? int.Parse(passedData["rewardAmount"].ToString()) : 0,            
        };
    }

    /// <summary>
    /// Static factory method to create a list of Dao based on the passed JsonData list.
    /// Expected to find the fields 'id', 'taskType', ' taskAmount', 'rewardId', 'taskGroup', 
    /// 'rewardAmount'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")) </example>
    /// <param name="passedData"> A List of JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory"). </param>
    /// <returns> A list of Dao instances with the proper found data. </returns>
    public static List<Task> Create(List<JsonData> passedData)
    {
        // Same per-element mapping as the single-item overload, including the spaced key.
        List<Task> retList = new List<Task>();
        foreach (JsonData d in passedData)
        {
            Task inst = new Task()
            {
                data = d,
                id = d.Keys.Contains("id") ? d["id"].ToString() : string.Empty,
                taskType = d.Keys.Contains("taskType") ? d["taskType"].ToString() : string.Empty,
                taskAmount = d.Keys.Contains(" taskAmount") ? int.Parse(d[" taskAmount"].ToString()) : 0,
                rewardId = d.Keys.Contains("rewardId") ? d["rewardId"].ToString() : string.Empty,
                taskGroup = d.Keys.Contains("taskGroup") ? int.Parse(d["taskGroup"].ToString()) : 0,
                rewardAmount = d.Keys.Contains("rewardAmount") ? int.Parse(d["rewardAmount"].ToString()) : 0,
                
                
            };
            retList.Add(inst);
        }

        return retList;
    }

    /// <summary>
    /// Filled only by Prefetch; GetTaskByGroup does no lazy load, so it returns null for every
    /// group before Prefetch.
    /// </summary>
    private static Dictionary<int, List<Task>> tasksPerGroup = new Dictionary<int, List<Task>>();

    /// <summary>
    /// One shared generator avoids reseeding from the clock on rapid repeated calls.
    /// </summary>
    private static System.Random rnd = new System.Random();

    /// <summary>
    /// Appends to existing lists, so calling Prefetch twice duplicates every task.
    /// </summary>
    private static void TasksPerGroup ()
    {
        List<Task> tasks = Create(DAO.GetAllFromCategoryNameList("Tasks", "Task"));

        foreach (Task t in tasks)
        {
            if (!tasksPerGroup.ContainsKey(t.taskGroup))
            {
                tasksPerGroup.Add(t.taskGroup, new List<Task>());
            }
            tasksPerGroup[t.taskGroup].Add(t);
        }
    }

    /// <summary>
    /// Initializes the TasksPerGroup dictionary
    /// </summary>
    public static void Prefetch ()
    {
        TasksPerGroup();
    }


    /// <summary>
    /// Gets the task by task group.
    /// </summary>
    /// <returns>The task by group.</returns>
    /// <param name="group">Group.</param>
    public static Task GetTaskByGroup (int group, int amount = 1)
    {
        // A group that is absent gives null; a group exists here only when at least one task was
        // added, so its list is never empty.
        if (tasksPerGroup.ContainsKey(group))
        {
            // Shuffles the indices and takes the first; amount affects only how many are taken,
            // and always one task is returned.
            return tasksPerGroup[group][Enumerable.Range(0, tasksPerGroup[group].Count).OrderBy(x => rnd.Next()).Take(amount).ToList()[0]];
        }
        return null;
    }

    public string id;
    public string taskType;
    public int taskAmount;
    public string rewardId;
    public int taskGroup;
    public int rewardAmount;
}
