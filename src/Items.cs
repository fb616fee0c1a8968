using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

/// <summary>
/// Dao for Item entity, it holds the data in a JsonData but also exposes it via
/// public properties based on the entity fields.
/// </summary>
public class Items : BaseDAO
{
    /// <summary>
    /// Static factory method to create a Dao based on the passed JsonData.
    /// Expected to find the fields 'id', 'asset', 'time'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")[0]) </example>
    /// <param name="passedData"> A JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory")[0]. </param>
    /// <returns> An instance of the Dao class with the proper found data. </returns>
    public static Items Create(JsonData passedData) 
    {
        // Missing keys give an empty string or zero; a non-numeric time makes int.Parse throw.
        return new Items()
        {
            data = passedData,
            id = passedData.Keys.Contains("id") ? passedData["id"].ToString() : string.Empty,
            asset = passedData.Keys.Contains("asset") ? passedData["asset"].ToString() : string.Empty,
			time = passedData.Keys.Contains("time") ? int.Parse(passedData["time"].ToString()) : 0,
            
        };
    }

    /// <summary>
    /// Static factory method to create a list of Dao based on the passed JsonData list.
    /// Expected to find the fields 'id', 'asset', 'time'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")) </example>
    /// <param name="passedData"> A List of JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory"). </param>
    /// <returns> A list of Dao instances with the proper found data. </returns>
    public static List<Items> Create(List<JsonData> passedData)
    {
        // Same mapping as the single-item overload, repeated per element; keep the two field lists
        // in step.
        List<Items> retList = new List<Items>();
        foreach (JsonData d in passedData)
        {
            Items inst = new Items()
            {
                data = d,
                id = d.Keys.Contains("id") ? d["id"].ToString() : string.Empty,
                asset = d.Keys.Contains("asset") ? d["asset"].ToString() : string.Empty,
				time = d.Keys.Contains("time") ? int.Parse(d["time"].ToString()) : 0,
                
                
            };
            retList.Add(inst);
        }

        return retList;
    }
    public string id;
    public string asset;
	/// <summary>
	/// Zero when the time key is absent.
	/// </summary>
	public int time;
}
