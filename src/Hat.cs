using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

/// <summary>
/// Dao for Hat entity, it holds the data in a JsonData but also exposes it via
/// public properties based on the entity fields.
/// </summary>
public class Hat : BaseDAO
{
    /// <summary>
    /// Static factory method to create a Dao based on the passed JsonData.
    /// Expected to find the fields 'id', 'collectionAsset', 'uiAsset', 'minigameAsset', 'name', 'description', 'howToUnlock', 'buyPrice', 'buyCurrency', 'rarity', 'coinsSellPrice'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")[0]) </example>
    /// <param name="passedData"> A JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory")[0]. </param>
    /// <returns> An instance of the Dao class with the proper found data. </returns>
    public static Hat Create(JsonData passedData) 
    {
        // A missing key yields an empty string or zero, never null; a present but non-numeric
        // buyPrice or coinsSellPrice makes int.Parse throw and no Hat is returned.
        // The JsonData is kept in data as well, so fields not copied out here stay reachable
        // through it.
        return new Hat()
        {
            data = passedData,
            id = passedData.Keys.Contains("id") ? passedData["id"].ToString() : string.Empty,
            collectionAsset = passedData.Keys.Contains("collectionAsset") ? passedData["collectionAsset"].ToString() : string.Empty,
            uiAsset = passedData.Keys.Contains("uiAsset") ? passedData["uiAsset"].ToString() : string.Empty,
            minigameAsset = passedData.Keys.Contains("minigameAsset") ? passedData["minigameAsset"].ToString() : string.Empty,
            name = passedData.Keys.Contains("name") ? passedData["name"].ToString() : string.Empty,
            description = passedData.Keys.Contains("description") ? passedData["description"].ToString() : string.Empty,
            howToUnlock = passedData.Keys.Contains("howToUnlock") ? passedData["howToUnlock"].ToString() : string.Empty,
            buyPrice = passedData.Keys.Contains("buyPrice") ? int.Parse(passedData["buyPrice"].ToString()) : 0,
            buyCurrency = passedData.Keys.Contains("buyCurrency") ? passedData["buyCurrency"].ToString() : string.Empty,
            rarity = passedData.Keys.Contains("rarity") ? passedData["rarity"].ToString() : string.Empty,
            coinsSellPrice = passedData.Keys.Contains("coinsSellPrice") ? int.Parse(passedData["coinsSellPrice"].ToString()) : 0,
        };
    }

    /// <summary>
    /// Static factory method to create a list of Dao based on the passed JsonData list.
    /// Expected to find the fields 'id', 'collectionAsset', 'uiAsset', 'minigameAsset', 'name', 'description', 'howToUnlock', 'buyPrice', 'buyCurrency', 'rarity', 'coinsSellPrice'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")) </example>
    /// <param name="passedData"> A List of JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory"). </param>
    /// <returns> A list of Dao instances with the proper found data. </returns>
    public static List<Hat> Create(List<JsonData> passedData)
    {
        // Duplicates the single-item mapping per element; a change to one field list must be made
        // in both Create overloads.
        List<Hat> retList = new List<Hat>();
        // An empty input list gives an empty result; one bad numeric value aborts the whole list
        // with the parse exception.
        foreach (JsonData d in passedData)
        {
            Hat inst = new Hat()
            {
                data = d,
                id = d.Keys.Contains("id") ? d["id"].ToString() : string.Empty,
                collectionAsset = d.Keys.Contains("collectionAsset") ? d["collectionAsset"].ToString() : string.Empty,
                uiAsset = d.Keys.Contains("uiAsset") ? d["uiAsset"].ToString() : string.Empty,
                minigameAsset = d.Keys.Contains("minigameAsset") ? d["minigameAsset"].ToString() : string.Empty,
                name = d.Keys.Contains("name") ? d["name"].ToString() : string.Empty,
                description = d.Keys.Contains("description") ? d["description"].ToString() : string.Empty,
                howToUnlock = d.Keys.Contains("howToUnlock") ? d["howToUnlock"].ToString() : string.Empty,
                buyPrice = d.Keys.Contains("buyPrice") ? int.Parse(d["buyPrice"].ToString()) : 0,
                buyCurrency = d.Keys.Contains("buyCurrency") ? d["buyCurrency"].ToString() : string.Empty,
                rarity = d.Keys.Contains("rarity") ? d["rarity"].ToString() : string.Empty,
                coinsSellPrice = d.Keys.Contains("coinsSellPrice") ? int.Parse(d["coinsSellPrice"].ToString()) : 0,
            };
            retList.Add(inst);
        }

        return retList;
    }


    /// <summary>
    /// Reads the "Hat" category under the "Items" root and builds a fresh list on each call, with
    /// no caching, so callers that loop should keep the result.
    /// </summary>
    public static List<Hat> GetAllHats()
    {
        List<Hat> currentList = new List<Hat>();

        System.Collections.IEnumerable foundList = DAO.GetAllFromCategoryName("Items", "Hat");

        // Each element is cast to JsonData by foreach, so any other element type in the category
        // throws here.
        foreach (JsonData found in foundList)
        {
            currentList.Add(Create(found));
        }

        return currentList;
    }    

    public string id;
    public string collectionAsset;
    public string uiAsset;
    public string minigameAsset;
    public string name;
    public string description;
    public string howToUnlock;
    /// <summary>
    /// Zero when buyPrice is absent, which is indistinguishable from a price of zero.
    /// </summary>
    public int buyPrice;
    public string buyCurrency;
    public string rarity;
    /// <summary>
    /// Zero when coinsSellPrice is absent.
    /// </summary>
    public int coinsSellPrice;
}
