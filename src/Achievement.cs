using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

/// <summary>
/// Dao for Achievement entity, it holds the data in a JsonData but also exposes it via
/// public properties based on the entity fields.
/// </summary>
public class Achievement : BaseDAO
{
    /// <summary>
    /// Static factory method to create a Dao based on the passed JsonData.
    /// Expected to find the fields 'id', 'type', 'amount'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")[0]) </example>
    /// <param name="passedData"> A JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory")[0]. </param>
    /// <returns> An instance of the Dao class with the proper found data. </returns>
    public static Achievement Create(JsonData passedData) 
    {
        // Missing keys give an empty string or zero; a non-numeric amount makes int.Parse throw.
        return new Achievement()
        {
            data = passedData,
            id = passedData.Keys.Contains("id") ? passedData["id"].ToString() : string.Empty,
            type = passedData.Keys.Contains("type") ? passedData["type"].ToString() : string.Empty,
            amount = passedData.Keys.Contains("amount") ? int.Parse(passedData["amount"].ToString()) : 0,
            
        };
    }

    /// <summary>
    /// Static factory method to create a list of Dao based on the passed JsonData list.
    /// Expected to find the fields 'id', 'type', 'amount'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")) </example>
    /// <param name="passedData"> A List of JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory"). </param>
    /// <returns> A list of Dao instances with the proper found data. </returns>
    public static List<Achievement> Create(List<JsonData> passedData)
    {
        // Same per-element mapping as the single-item overload.
        List<Achievement> retList = new List<Achievement>();
        foreach (JsonData d in passedData)
        {
            Achievement inst = new Achievement()
            {
                data = d,
                id = d.Keys.Contains("id") ? d["id"].ToString() : string.Empty,
                type = d.Keys.Contains("type") ? d["type"].ToString() : string.Empty,
                amount = d.Keys.Contains("amount") ? int.Parse(d["amount"].ToString()) : 0,
                
                
            };
            retList.Add(inst);
        }

        return retList;
    }
    /// <summary>
    /// Reads the "Achievement" category under the "Parameters" root, not "Items", and builds a new
    /// list on each call.
    /// </summary>
    public static List<Achievement> GetAll()
    {
        List<Achievement> currentList = new List<Achievement>();
        System.Collections.IEnumerable foundList = DAO.GetAllFromCategoryName("Parameters", "Achievement");
        // Each element is cast to JsonData by foreach; other element types throw.
        foreach (JsonData found in foundList)
        {
            currentList.Add(Create(found));
        }

        return currentList;
    }


    public string id;
    public string type;
    /// <summary>
    /// Zero when the amount key is absent.
    /// </summary>
    public int amount;
}
