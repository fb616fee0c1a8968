using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

/// <summary>
/// Dao for Store entity, it holds the data in a JsonData but also exposes it via
/// public properties based on the entity fields.
/// </summary>
public class Store : BaseDAO
{
    /// <summary>
    /// Static factory method to create a Dao based on the passed JsonData.
    /// Expected to find the fields 'id', 'givenName', 'givenType', 'givenAmount', 'givenPrefab', 
    /// 'chargesType', 'chargesAmount', 'chargesPrefab', 'itemPrefab', 'descriptionBuy'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")[0]) </example>
    /// <param name="passedData"> A JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory")[0]. </param>
    /// <returns> An instance of the Dao class with the proper found data. </returns>
    public static Store Create(JsonData passedData) 
    {
        // Missing keys give an empty string or zero; a non-numeric givenAmount or chargesAmount
        // makes int.Parse throw.
        return new Store()
        {
            data = passedData,
            id = passedData.Keys.Contains("id") ? passedData["id"].ToString() : string.Empty,
            givenName = passedData.Keys.Contains("givenName") ? passedData["givenName"].ToString() : string.Empty,
            givenType = passedData.Keys.Contains("givenType") ? passedData["givenType"].ToString() : string.Empty,
            givenAmount = passedData.Keys.Contains("givenAmount") ? int.Parse(passedData["givenAmount"].ToString()) : 0,
            givenPrefab = passedData.Keys.Contains("givenPrefab") ? passedData["givenPrefab"].ToString() : string.Empty,
            chargesType = passedData.Keys.Contains("chargesType") ? passedData["chargesType"].ToString() : string.Empty,
            chargesAmount = passedData.Keys.Contains("chargesAmount") ? int.Parse(passedData["chargesAmount"].ToString()) : 0,
            chargesPrefab = passedData.Keys.Contains("chargesPrefab") ? passedData["chargesPrefab"].ToString() : string.Empty,
            itemPrefab = passedData.Keys.Contains("itemPrefab") ? passedData["itemPrefab"].ToString() : string.Empty,
            descriptionBuy = passedData.Keys.Contains("descriptionBuy") ? passedData["descriptionBuy"].ToString() : string.Empty,
        };
    }

    /// <summary>
    /// Static factory method to create a list of Dao based on the passed JsonData list.
    /// Expected to find the fields 'id', 'givenName', 'givenType', 'givenAmount', 'givenPrefab', 
    /// 'chargesType', 'chargesAmount', 'chargesPrefab', 'itemPrefab', 'descriptionBuy'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")) </example>
    /// <param name="passedData"> A List of JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory"). </param>
    /// <returns> A list of Dao instances with the proper found data. </returns>
    public static List<Store> Create(List<JsonData> passedData)
    {
        // Repeats the single-item mapping for each element; edit both overloads together.
        List<Store> retList = new List<Store>();
        // An empty input list yields an empty result.
        foreach (JsonData d in passedData)
        {
            Store inst = new Store()
            {
                data = d,
                id = d.Keys.Contains("id") ? d["id"].ToString() : string.Empty,
                givenName = d.Keys.Contains("givenName") ? d["givenName"].ToString() : string.Empty,
                givenType = d.Keys.Contains("givenType") ? d["givenType"].ToString() : string.Empty,
                givenAmount = d.Keys.Contains("givenAmount") ? int.Parse(d["givenAmount"].ToString()) : 0,
                givenPrefab = d.Keys.Contains("givenPrefab") ? d["givenPrefab"].ToString() : string.Empty,
                chargesType = d.Keys.Contains("chargesType") ? d["chargesType"].ToString() : string.Empty,
                chargesAmount = d.Keys.Contains("chargesAmount") ? int.Parse(d["chargesAmount"].ToString()) : 0,
                chargesPrefab = d.Keys.Contains("chargesPrefab") ? d["chargesPrefab"].ToString() : string.Empty,
                itemPrefab = d.Keys.Contains("itemPrefab") ? d["itemPrefab"].ToString() : string.Empty,
                descriptionBuy = d.Keys.Contains("descriptionBuy") ? d["descriptionBuy"].ToString() : string.Empty,
            };
            retList.Add(inst);
        }

        return retList;
    }

    public string id;
    public string givenName;
    public string givenType;
    /// <summary>
    /// Zero when the givenAmount key is absent.
    /// </summary>
    public int givenAmount;
    public string givenPrefab;
    public string chargesType;
    /// <summary>
    /// Zero when the chargesAmount key is absent.
    /// </summary>
    public int chargesAmount;
    public string chargesPrefab;
    public string itemPrefab;
    public string descriptionBuy;
}
