using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;


/// <summary>
/// Dao for Passcode entity, it holds the data in a JsonData but also exposes it via
/// public properties based on the entity fields.
/// </summary>
public class Passcode : BaseDAO
{
    /// <summary>
    /// Static factory method to create a Dao based on the passed JsonData.
    /// Expected to find the fields 'passcode', 'gives', 'amount', 'rewardId'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")[0]) </example>
    /// <param name="passedData"> A JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory")[0]. </param>
    /// <returns> An instance of the Dao class with the proper found data. </returns>
    public static Passcode Create(JsonData passedData) 
    {
        // Missing keys give an empty string or zero; a non-numeric amount makes int.Parse throw.
        return new Passcode()
        {
            data = passedData,
            passcode = passedData.Keys.Contains("passcode") ? passedData["passcode"].ToString() : string.Empty,
            gives = passedData.Keys.Contains("gives") ? passedData["gives"].ToString() : string.Empty,
            amount = passedData.Keys.Contains("amount") ? int.Parse(passedData["amount"].ToString()) : 0,
			rewardId = passedData.Keys.Contains("rewardId") ? passedData["rewardId"].ToString() : string.Empty,
        };
    }

    /// <summary>
    /// Static factory method to create a list of Dao based on the passed JsonData list.
    /// Expected to find the fields 'passcode', 'gives', 'amount', 'rewardId'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")) </example>
    /// <param name="passedData"> A List of JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory"). </param>
    /// <returns> A list of Dao instances with the proper found data. </returns>
    public static List<Passcode> Create(List<JsonData> passedData)
    {
        // Same per-element mapping as the single-item overload.
        List<Passcode> retList = new List<Passcode>();
        foreach (JsonData d in passedData)
        {
            Passcode inst = new Passcode()
            {
                data = d,
                passcode = d.Keys.Contains("passcode") ? d["passcode"].ToString() : string.Empty,
                gives = d.Keys.Contains("gives") ? d["gives"].ToString() : string.Empty,
                amount = d.Keys.Contains("amount") ? int.Parse(d["amount"].ToString()) : 0,
				rewardId = d.Keys.Contains("rewardId") ? d["rewardId"].ToString() : string.Empty,
            };
            retList.Add(inst);
        }

        return retList;
    }

    /// <summary>
    /// Compared as given; this class does no trimming or case folding.
    /// </summary>
    public string passcode;
    public string gives;
    public int amount;
    /// <summary>
    /// Empty string when absent.
    /// </summary>
    public string rewardId;
}
