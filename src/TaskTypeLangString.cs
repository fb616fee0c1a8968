/*
 * Turns LitJson objects into task text records: each record keeps its source JsonData in the
 * inherited data field and copies the taskType, title and description entries as strings. Both
 * Create overloads apply the same per-key rule, so any missing key leaves that field as an empty
 * string.
 */
using LitJson;
using System;
using System.Collections.Generic;

public class TaskTypeLangString : BaseDAO
{
    public string taskType;
    public string title;
    public string description;

    public TaskTypeLangString()
    {

    }

    public static TaskTypeLangString Create(JsonData passedData)
    {
        return new TaskTypeLangString
        {
            data = passedData,
            taskType = passedData.Keys.Contains("taskType") ? passedData["taskType"].ToString() : string.Empty,
            title = passedData.Keys.Contains("title") ? passedData["title"].ToString() : string.Empty,
            description = passedData.Keys.Contains("description") ? passedData["description"].ToString() : string.Empty
        };
    }

    /// <summary>
    /// Returns a new list with one record per input element, in input order and keeping duplicates;
    /// an empty input gives an empty list.
    /// </summary>
    public static List<TaskTypeLangString> Create(List<JsonData> passedData)
    {
        List<TaskTypeLangString> items = new List<TaskTypeLangString>();
        foreach (JsonData item in passedData)
        {
            TaskTypeLangString newItem = new TaskTypeLangString();
            newItem.data = item;
            newItem.taskType = item.Keys.Contains("taskType") ? item["taskType"].ToString() : string.Empty;            
            newItem.title = item.Keys.Contains("title") ? item["title"].ToString() : string.Empty;
            newItem.description = item.Keys.Contains("description") ? item["description"].ToString() : string.Empty;
            items.Add(newItem);
        }
        return items;
    }
}
