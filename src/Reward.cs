using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using Jalvinix.Common;

/// <summary>
/// Dao for Reward entity, it holds the data in a JsonData but also exposes it via
/// public properties based on the entity fields.
/// </summary>
public class Reward : BaseDAO
{
    /// <summary>
    /// Static factory method to create a Dao based on the passed JsonData.
    /// Expected to find the fields 'rewardId', 'type', 'itemId', 'weight', 'quantity'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")[0]) </example>
    /// <param name="passedData"> A JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory")[0]. </param>
    /// <returns> An instance of the Dao class with the proper found data. </returns>
    public static Reward Create(JsonData passedData) 
    {
        // Missing keys give an empty string or zero; a non-numeric weight or quantity makes
        // int.Parse throw.
        return new Reward()
        {
            data = passedData,
            rewardId = passedData.Keys.Contains("rewardId") ? passedData["rewardId"].ToString() : string.Empty,
            type = passedData.Keys.Contains("type") ? passedData["type"].ToString() : string.Empty,
            itemId = passedData.Keys.Contains("itemId") ? passedData["itemId"].ToString() : string.Empty,
            weight = passedData.Keys.Contains("weight") ? int.Parse(passedData["weight"].ToString()) : 0,
            quantity = passedData.Keys.Contains("quantity") ? int.Parse(passedData["quantity"].ToString()) : 0,
            
        };
    }

    /// <summary>
    /// Static factory method to create a list of Dao based on the passed JsonData list.
    /// Expected to find the fields 'rewardId', 'type', 'itemId', 'weight', 'quantity'. The available fields are enumerated below as public properties.
    /// </summary>
    /// <example> Create(DAO.GetAllFromCategoryName("Root","Catergory")) </example>
    /// <param name="passedData"> A List of JsonData, ex: DAO.GetAllFromCategoryName("Root","Catergory"). </param>
    /// <returns> A list of Dao instances with the proper found data. </returns>
    public static List<Reward> Create(List<JsonData> passedData)
    {
        // Repeats the single-item mapping for each element; change both overloads together.
        List<Reward> retList = new List<Reward>();
        foreach (JsonData d in passedData)
        {
            Reward inst = new Reward()
            {
                data = d,
                rewardId = d.Keys.Contains("rewardId") ? d["rewardId"].ToString() : string.Empty,
                type = d.Keys.Contains("type") ? d["type"].ToString() : string.Empty,
                itemId = d.Keys.Contains("itemId") ? d["itemId"].ToString() : string.Empty,
                weight = d.Keys.Contains("weight") ? int.Parse(d["weight"].ToString()) : 0,
                quantity = d.Keys.Contains("quantity") ? int.Parse(d["quantity"].ToString()) : 0,
                
                
            };
            retList.Add(inst);
        }

        return retList;
    }

    /// <summary>
    /// Filled once, lazily or through Prefetch, and shared by all callers.
    /// </summary>
    private static Dictionary<string, List<Reward>> rewardsById = new Dictionary<string, List<Reward>>();
    /// <summary>
    /// Sum of weights per rewardId, kept alongside rewardsById but not read by the shown lookups.
    /// </summary>
    private static Dictionary<string, int> rewardsWeightById = new Dictionary<string, int>();

    /// <summary>
    /// Rebuilds both maps, so a second call does not add every reward again.
    /// </summary>
    private static void ProcessAllRewards ()
    {
        Reward.rewardsById.Clear();
        Reward.rewardsWeightById.Clear();
        List<Reward> allRewards = Reward.Create(DAO.GetAllFromCategoryNameList("Rewards", "Reward"));
        foreach (Reward d in allRewards)
        {
            // Entries with the same rewardId are grouped in source order, and those lacking the
            // key group under the empty string.
            if (!Reward.rewardsById.ContainsKey(d.rewardId))
            {
                Reward.rewardsById.Add(d.rewardId, new List<Reward>());
                Reward.rewardsWeightById.Add(d.rewardId, 0);
            }
            Reward.rewardsById[d.rewardId].Add(d);
            // Example: weights 3, 5 and 2 under one id give a stored total of 10.
            Reward.rewardsWeightById[d.rewardId] += d.weight;
        }
    }

    /// <summary>
    /// Returns a list containing all rewards from a reward id
    /// </summary>
    /// <returns> A list containing all the found rewards </returns>
    /// <param name="key"> Key. </param>
    public static List<Reward> GetRewardsById(string key)
    {
        // Lazy load on first use; empty reward data leaves the map empty, so it reloads on every
        // call.
        if (Reward.rewardsById.Count <= 0)
        {
            Reward.ProcessAllRewards();
        }

        if (Reward.rewardsById.ContainsKey(key))
        {
            // Returns a copy so callers can remove items without changing the cache.
            return new List<Reward>(Reward.rewardsById[key]);
        }
        // An unknown key gives an empty list, not null.
        return new List<Reward>();
    }

    /// <summary>
    /// Returns a list of random rewards based on a Reward.weight 
    /// </summary>
    /// <returns> A list containing the returned rewards </returns>
    /// <param name="key"> The RewardId </param>
    /// <param name="amount"> The amount of random rewards to return. </param>
    public static List<Reward> GetRandomRewardById(string key, int amount)
    {
        // Draws without replacement from the copy: each picked reward is removed, so one call
        // never returns the same entry twice.
        List<Reward> rewardList = GetRewardsById(key);
        List<Reward> returnReward = new List<Reward>();

        // Asking for more rewards than the id has stops once the list is exhausted.
        for (; amount > 0 && rewardList.Count > 0; amount--)
        {
            // Weights are recomputed each pass because the list shrinks after every pick.
            List<int> weightList = rewardList.Select(x => x.weight).ToList();
            // The returned value is used as an index into rewardList.
            int rewardIndex = Utils.ReturnRandomElementWithWeight(weightList, rewardList.Sum(x => x.weight));
            returnReward.Add(rewardList[rewardIndex]);
            rewardList.RemoveAt(rewardIndex);
        }


        return returnReward;
    }

    /// <summary>
    /// Processes all the rewards available in the DAO and initializes the RewardsById structures
    /// </summary>
    public static void Prefetch ()
    {
        ProcessAllRewards();
    }

    public string rewardId;
    public string type;
    public string itemId;
    public int weight;
    public int quantity;
}
