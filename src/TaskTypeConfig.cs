using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;


/// <summary>
/// Dao for TaskTypeConfig entity, it holds the data in a JsonData but also exposes it via
/// public properties based on the entity fields.
/// </summary>
public class TaskTypeConfig : BaseDAO
{
    /// <summary>
    /// Static factory method to create a Dao based on the passed JsonData.
    /// Expected to find the fields 'taskType', 'title', 'description', 'icon'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")[0]) </example>
    /// <param name="passedData"> A JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory")[0]. </param>
    /// <returns> An instance of the Dao class with the proper found data. </returns>
    public static TaskTypeConfig Create(JsonData passedData) 
    {
        // All fields are strings, so missing keys give an empty string and nothing can throw a
        // parse error.
        return new TaskTypeConfig()
        {
            data = passedData,
            taskType = passedData.Keys.Contains("taskType") ? passedData["taskType"].ToString() : string.Empty,
            title = passedData.Keys.Contains("title") ? passedData["title"].ToString() : string.Empty,
            description = passedData.Keys.Contains("description") ? passedData["description"].ToString() : string.Empty,
            icon = passedData.Keys.Contains("icon") ? passedData["icon"].ToString() : string.Empty,
        };
    }

    /// <summary>
    /// Static factory method to create a list of Dao based on the passed JsonData list.
    /// Expected to find the fields 'taskType', 'title', 'description', 'icon'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")) </example>
    /// <param name="passedData"> A List of JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory"). </param>
    /// <returns> A list of Dao instances with the proper found data. </returns>
    public static List<TaskTypeConfig> Create(List<JsonData> passedData)
    {
        // Repeats the single-item mapping for each element; keep both overloads in step.
        List<TaskTypeConfig> retList = new List<TaskTypeConfig>();
        foreach (JsonData d in passedData)
        {
            TaskTypeConfig inst = new TaskTypeConfig()
            {
                data = d,
                taskType = d.Keys.Contains("taskType") ? d["taskType"].ToString() : string.Empty,
    			title = d.Keys.Contains("title") ? d["title"].ToString() : string.Empty,
    			description = d.Keys.Contains("description") ? d["description"].ToString() : string.Empty,
    			icon = d.Keys.Contains("icon") ? d["icon"].ToString() : string.Empty
            };
            retList.Add(inst);
        }

        return retList;
    }

    /// <summary>
    /// Matches Task.taskType by value; this class does not build a lookup itself.
    /// </summary>
    public string taskType;
    public string title;
    public string description;
    public string icon;
}
