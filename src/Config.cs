using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;


/// <summary>
/// Dao for Config entity, it holds the data in a JsonData but also exposes it via
/// public properties based on the entity fields.
/// </summary>
public class Config : BaseDAO
{
    /// <summary>
    /// Static factory method to create a Dao based on the passed JsonData.
    /// Expected to find the fields 'key', 'value', 'type'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")[0]) </example>
    /// <param name="passedData"> A JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory")[0]. </param>
    /// <returns> An instance of the Dao class with the proper found data. </returns>
    public static Config Create(JsonData passedData) 
    {
        // Value stays a string whatever the type field says; callers convert it themselves, and
        // missing keys give an empty string.
        return new Config()
        {
            data = passedData,
            key = passedData.Keys.Contains("key") ? passedData["key"].ToString() : string.Empty,
            value = passedData.Keys.Contains("value") ? passedData["value"].ToString() : string.Empty,
            type = passedData.Keys.Contains("type") ? passedData["type"].ToString() : string.Empty,
        };
    }

    /// <summary>
    /// Static factory method to create a list of Dao based on the passed JsonData list.
    /// Expected to find the fields 'key', 'value', 'type'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")) </example>
    /// <param name="passedData"> A List of JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory"). </param>
    /// <returns> A list of Dao instances with the proper found data. </returns>
    public static List<Config> Create(List<JsonData> passedData)
    {
        // Same per-element mapping as the single-item overload.
        List<Config> retList = new List<Config>();
        foreach (JsonData d in passedData)
        {
            Config inst = new Config()
            {
                data = d,
                key = d.Keys.Contains("key") ? d["key"].ToString() : string.Empty,
                value = d.Keys.Contains("value") ? d["value"].ToString() : string.Empty,
                type = d.Keys.Contains("type") ? d["type"].ToString() : string.Empty,
            };
            retList.Add(inst);
        }

        return retList;
    }

    public string key;
    /// <summary>
    /// Raw string from ToString, for numbers and strings alike.
    /// </summary>
    public string value;
	/// <summary>
	/// Empty string when absent.
	/// </summary>
	public string type;
}
