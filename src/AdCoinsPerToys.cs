using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

/// <summary>
/// Dao for AdCoinsPerToys entity, it holds the data in a JsonData but also exposes it via
/// public properties based on the entity fields.
/// </summary>
public class AdCoinsPerToys : BaseDAO
{
    /// <summary>
    /// Static factory method to create a Dao based on the passed JsonData.
    /// Expected to find the fields 'amountOfToys', 'coinsReward'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")[0]) </example>
    /// <param name="passedData"> A JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory")[0]. </param>
    /// <returns> An instance of the Dao class with the proper found data. </returns>
    public static AdCoinsPerToys Create(JsonData passedData)
    {
        // Both fields are integers: missing keys give zero, and a present but non-numeric value
        // makes int.Parse throw.
        return new AdCoinsPerToys()
        {
            data = passedData,
            amountOfToys = passedData.Keys.Contains("amountOfToys") ? int.Parse(passedData["amountOfToys"].ToString()) : 0,
            coinsReward = passedData.Keys.Contains("coinsReward") ? int.Parse(passedData["coinsReward"].ToString()) : 0,
        };
    }

    /// <summary>
    /// Static factory method to create a list of Dao based on the passed JsonData list.
    /// Expected to find the fields 'amountOfToys', 'coinsReward'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")) </example>
    /// <param name="passedData"> A List of JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory"). </param>
    /// <returns> A list of Dao instances with the proper found data. </returns>
    public static List<AdCoinsPerToys> Create(List<JsonData> passedData)
    {
        // Repeats the single-item mapping for each element; change both overloads together.
        List<AdCoinsPerToys> retList = new List<AdCoinsPerToys>();
        foreach (JsonData d in passedData)
        {
            // There is no id field, so entries can be told apart only by their values or position.
            AdCoinsPerToys inst = new AdCoinsPerToys()
            {
                data = d,
                amountOfToys = d.Keys.Contains("amountOfToys") ? int.Parse(d["amountOfToys"].ToString()) : 0,
                coinsReward = d.Keys.Contains("coinsReward") ? int.Parse(d["coinsReward"].ToString()) : 0,
            };
            retList.Add(inst);
        }

        return retList;
    }

    public int amountOfToys;
    public int coinsReward;
}
