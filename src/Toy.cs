using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

/// <summary>
/// Dao for Toy entity, it holds the data in a JsonData but also exposes it via
/// public properties based on the entity fields.
/// </summary>
public class Toy : BaseDAO
{
    /// <summary>
    /// Static factory method to create a Dao based on the passed JsonData.
    /// Expected to find the fields 'id', 'asset', 'name', 'description', 'coinsSellPrice', 
    /// 'freeCoins', 'timeToGetFreeCoins', 'rarity', 'machineId'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")[0]) </example>
    /// <param name="passedData"> A JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory")[0]. </param>
    /// <returns> An instance of the Dao class with the proper found data. </returns>
    public static Toy Create(JsonData passedData) 
    {
        // Missing keys give an empty string or zero; any of the three integer fields that is
        // present but non-numeric makes int.Parse throw.
        return new Toy()
        {
            data = passedData,
            id = passedData.Keys.Contains("id") ? passedData["id"].ToString() : string.Empty,
            asset = passedData.Keys.Contains("asset") ? passedData["asset"].ToString() : string.Empty,
            name = passedData.Keys.Contains("name") ? passedData["name"].ToString() : string.Empty,
            description = passedData.Keys.Contains("description") ? passedData["description"].ToString() : string.Empty,
            coinsSellPrice = passedData.Keys.Contains("coinsSellPrice") ? int.Parse(passedData["coinsSellPrice"].ToString()) : 0,
            freeCoins = passedData.Keys.Contains("freeCoins") ? int.Parse(passedData["freeCoins"].ToString()) : 0,
            timeToGetFreeCoins = passedData.Keys.Contains("timeToGetFreeCoins") ? int.Parse(passedData["timeToGetFreeCoins"].ToString()) : 0,
            rarity = passedData.Keys.Contains("rarity") ? passedData["rarity"].ToString() : string.Empty,
            machineId = passedData.Keys.Contains("machineId") ? passedData["machineId"].ToString() : string.Empty,
            
        };
    }

    /// <summary>
    /// Static factory method to create a list of Dao based on the passed JsonData list.
    /// Expected to find the fields 'id', 'asset', 'name', 'description', 'coinsSellPrice', 
    /// 'freeCoins', 'timeToGetFreeCoins', 'rarity', 'machineId'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")) </example>
    /// <param name="passedData"> A List of JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory"). </param>
    /// <returns> A list of Dao instances with the proper found data. </returns>
    public static List<Toy> Create(List<JsonData> passedData)
    {
        // Same per-element mapping as the single-item overload; edit both together.
        List<Toy> retList = new List<Toy>();
        foreach (JsonData d in passedData)
        {
            Toy inst = new Toy()
            {
                data = d,
                id = d.Keys.Contains("id") ? d["id"].ToString() : string.Empty,
                asset = d.Keys.Contains("asset") ? d["asset"].ToString() : string.Empty,
                name = d.Keys.Contains("name") ? d["name"].ToString() : string.Empty,
                description = d.Keys.Contains("description") ? d["description"].ToString() : string.Empty,
                coinsSellPrice = d.Keys.Contains("coinsSellPrice") ? int.Parse(d["coinsSellPrice"].ToString()) : 0,
                freeCoins = d.Keys.Contains("freeCoins") ? int.Parse(d["freeCoins"].ToString()) : 0,
                timeToGetFreeCoins = d.Keys.Contains("timeToGetFreeCoins") ? int.Parse(d["timeToGetFreeCoins"].ToString()) : 0,
                rarity = d.Keys.Contains("rarity") ? d["rarity"].ToString() : string.Empty,
                machineId = d.Keys.Contains("machineId") ? d["machineId"].ToString() : string.Empty,
                
                
            };
            retList.Add(inst);
        }

        return retList;
    }


    /// <summary>
    /// Returns all the Toys found in the "Toy" category of the "Items" root
    /// </summary>
    /// <returns> The list containing all the Toys </returns>
    public static List<Toy> GetAllToys()
    {
        // Reads the "Toy" category under the "Items" root and rebuilds the list on every call.
        List<Toy> currentList = new List<Toy>();
        System.Collections.IEnumerable foundList = DAO.GetAllFromCategoryName("Items", "Toy");
        // Each element is cast to JsonData by foreach; other element types throw.
        foreach (JsonData found in foundList)
        {
            currentList.Add(Create(found));
        }

        return currentList;
    }

    private static int currentWeightForMachine = 0;
    public string id;
    public string asset;
    public string name;
    public string description;
    public int coinsSellPrice;
    public int freeCoins;
    /// <summary>
    /// Zero when the key is absent.
    /// </summary>
    public int timeToGetFreeCoins;
    public string rarity;
    /// <summary>
    /// Empty string when absent.
    /// </summary>
    public string machineId;
}
