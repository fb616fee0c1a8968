using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

#pragma warning disable

/// <summary>
/// Dao for Notification entity, it holds the data in a JsonData but also exposes it via
/// public properties based on the entity fields.
/// </summary>
public class Notification : BaseDAO
{
    /// <summary>
    /// Static factory method to create a Dao based on the passed JsonData.
    /// Expected to find the fields 'id', 'type', 'time', 'title', 'message'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")[0]) </example>
    /// <param name="passedData"> A JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory")[0]. </param>
    /// <returns> An instance of the Dao class with the proper found data. </returns>
    public static Notification Create(JsonData passedData)
    {
        // Missing keys give an empty string or zero; a non-numeric time makes int.Parse throw.
        return new Notification()
        {
            data = passedData,
            id = passedData.Keys.Contains("id") ? passedData["id"].ToString() : string.Empty,
            type = passedData.Keys.Contains("type") ? passedData["type"].ToString() : string.Empty,
            time = passedData.Keys.Contains("time") ? int.Parse(passedData["time"].ToString()) : 0,
            title = passedData.Keys.Contains("title") ? passedData["title"].ToString() : string.Empty,
            message = passedData.Keys.Contains("message") ? passedData["message"].ToString() : string.Empty,
		};
    }

    /// <summary>
    /// Static factory method to create a list of Dao based on the passed JsonData list.
    /// Expected to find the fields 'id', 'type', 'time', 'title', 'message'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")) </example>
    /// <param name="passedData"> A List of JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory"). </param>
    /// <returns> A list of Dao instances with the proper found data. </returns>
    public static List<Notification> Create(List<JsonData> passedData)
    {
        // Repeats the single-item mapping per element; keep both field lists in step.
        List<Notification> retList = new List<Notification>();
        foreach (JsonData d in passedData)
        {
            Notification inst = new Notification()
            {
                data = d,
                id = d.Keys.Contains("id") ? d["id"].ToString() : string.Empty,
                type = d.Keys.Contains("type") ? d["type"].ToString() : string.Empty,
                time = d.Keys.Contains("time") ? int.Parse(d["time"].ToString()) : 0,
                title = d.Keys.Contains("title") ? d["title"].ToString() : string.Empty,
                message = d.Keys.Contains("message") ? d["message"].ToString() : string.Empty,
                
            };
            retList.Add(inst);
        }

        return retList;
    }

    public string id;
    public string type;
    /// <summary>
    /// Zero when the time key is absent.
    /// </summary>
    public int time;
    public string title;
    /// <summary>
    /// Empty string when the message key is absent.
    /// </summary>
    public string message;
}
