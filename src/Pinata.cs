using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;


/// <summary>
/// Dao for Pinata entity, it holds the data in a JsonData but also exposes it via
/// public properties based on the entity fields.
/// </summary>
public class Pinata : BaseDAO
{
    /// <summary>
    /// Static factory method to create a Dao based on the passed JsonData.
    /// Expected to find the fields 'id', 'assetPath', 'minigameAsset', 'time', 
    /// 'maxTaps', 'rewardId'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")[0]) </example>
    /// <param name="passedData"> A JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory")[0]. </param>
    /// <returns> An instance of the Dao class with the proper found data. </returns>
    public static Pinata Create(JsonData passedData) 
    {
        // Missing keys give an empty string or zero; non-numeric time or maxTaps makes int.Parse
        // throw.
        return new Pinata()
        {
            data = passedData,
            id = passedData.Keys.Contains("id") ? passedData["id"].ToString() : string.Empty,
            assetPath = passedData.Keys.Contains("assetPath") ? passedData["assetPath"].ToString() : string.Empty,
            minigameAsset = passedData.Keys.Contains("minigameAsset") ? passedData["minigameAsset"].ToString() : string.Empty,
            time = passedData.Keys.Contains("time") ? int.Parse(passedData["time"].ToString()) : 0,
            maxTaps = passedData.Keys.Contains("maxTaps") ? int.Parse(passedData["maxTaps"].ToString()) : 0,
            rewardId = passedData.Keys.Contains("rewardId") ? passedData["rewardId"].ToString() : string.Empty,            
        };
    }

    /// <summary>
    /// Static factory method to create a list of Dao based on the passed JsonData list.
    /// Expected to find the fields 'id', 'assetPath', 'minigameAsset', 'time', 
    /// 'maxTaps', 'rewardId'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")) </example>
    /// <param name="passedData"> A List of JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory"). </param>
    /// <returns> A list of Dao instances with the proper found data. </returns>
    public static List<Pinata> Create(List<JsonData> passedData)
    {
        // Repeats the single-item mapping for each element; both overloads must change together.
        List<Pinata> retList = new List<Pinata>();
        foreach (JsonData d in passedData)
        {
            Pinata inst = new Pinata()
            {
                data = d,
                id = d.Keys.Contains("id") ? d["id"].ToString() : string.Empty,
                assetPath = d.Keys.Contains("assetPath") ? d["assetPath"].ToString() : string.Empty,
                minigameAsset = d.Keys.Contains("minigameAsset") ? d["minigameAsset"].ToString() : string.Empty,
                time = d.Keys.Contains("time") ? int.Parse(d["time"].ToString()) : 0,
                maxTaps = d.Keys.Contains("maxTaps") ? int.Parse(d["maxTaps"].ToString()) : 0,
                rewardId = d.Keys.Contains("rewardId") ? d["rewardId"].ToString() : string.Empty,
            };
            retList.Add(inst);
        }

        return retList;
    }

    public string id;
    public string assetPath;
    public string minigameAsset;
    /// <summary>
    /// Zero when absent, so a zero here may mean the key was missing.
    /// </summary>
    public int time;
    public int maxTaps;
    /// <summary>
    /// Empty when absent; passing an empty rewardId to Reward lookups returns whatever rewards
    /// share that empty id.
    /// </summary>
    public string rewardId;
}
