using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

/// <summary>
/// Dao for IndicatorIcons entity, it holds the data in a JsonData but also exposes it via
/// public properties based on the entity fields.
/// </summary>
public class IndicatorIcons : BaseDAO
{
    /// <summary>
    /// Static factory method to create a Dao based on the passed JsonData.
    /// Expected to find the fields 'id', 'popupToOpen', 'prefab'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")[0]) </example>
    /// <param name="passedData"> A JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory")[0]. </param>
    /// <returns> An instance of the Dao class with the proper found data. </returns>
    public static IndicatorIcons Create(JsonData passedData) 
    {
        // Every field is a string; missing keys give an empty string, so this factory has no parse
        // failure path.
        return new IndicatorIcons()
        {
            data = passedData,
            id = passedData.Keys.Contains("id") ? passedData["id"].ToString() : string.Empty,
            popupToOpen = passedData.Keys.Contains("popupToOpen") ? passedData["popupToOpen"].ToString() : string.Empty,
            prefab = passedData.Keys.Contains("prefab") ? passedData["prefab"].ToString() : string.Empty,
            
        };
    }

    /// <summary>
    /// Static factory method to create a list of Dao based on the passed JsonData list.
    /// Expected to find the fields 'id', 'popupToOpen', 'prefab'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")) </example>
    /// <param name="passedData"> A List of JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory"). </param>
    /// <returns> A list of Dao instances with the proper found data. </returns>
    public static List<IndicatorIcons> Create(List<JsonData> passedData)
    {
        // Repeats the single-item mapping for each element; keep both overloads in step.
        List<IndicatorIcons> retList = new List<IndicatorIcons>();
        // An empty input list yields an empty result list.
        foreach (JsonData d in passedData)
        {
            IndicatorIcons inst = new IndicatorIcons()
            {
                data = d,
                id = d.Keys.Contains("id") ? d["id"].ToString() : string.Empty,
                popupToOpen = d.Keys.Contains("popupToOpen") ? d["popupToOpen"].ToString() : string.Empty,
                prefab = d.Keys.Contains("prefab") ? d["prefab"].ToString() : string.Empty,
                
                
            };
            retList.Add(inst);
        }

        return retList;
    }
    public string id;
    public string popupToOpen;
    public string prefab;
}
