/*
 * Maps egg rows to Egg objects and keeps a static id-to-Egg dictionary that Prefetch fills from
 * every Items/Egg row. GetContentIdForListOfEggs reads only that dictionary, so Prefetch has to
 * run before it. Each egg's contentId is the key EggContent uses to find that egg's content rows.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using LitJson;

public class Egg: BaseDAO {

	public string id;
	public string rarity;
	public string assetPath;
	public string minigameAsset;
	public int timer;
	public int contentAmount;
	public string contentId;
    public int coinCost;

    /// <summary>
    /// Filled only by Prefetch and never cleared.
    /// </summary>
    private static Dictionary<string, Egg> Eggs = new Dictionary<string, Egg>();

	public static Egg Create(JsonData passedData){
		return new Egg{
			data = passedData,
			id = passedData.Keys.Contains("id") ? passedData["id"].ToString() : string.Empty,
			rarity = passedData.Keys.Contains("rarity") ? passedData["rarity"].ToString() : string.Empty,
			assetPath = passedData.Keys.Contains("assetPath") ? passedData["assetPath"].ToString() : string.Empty,
			minigameAsset = passedData.Keys.Contains("minigameAsset") ? passedData["minigameAsset"].ToString() : string.Empty,
			timer = passedData.Keys.Contains("timer") ? int.Parse(passedData["timer"].ToString()) : 0,
			contentAmount = passedData.Keys.Contains("contentAmount") ? int.Parse(passedData["contentAmount"].ToString()) : 0,
			contentId = passedData.Keys.Contains("contentId") ? passedData["contentId"].ToString() : string.Empty,
            coinCost = passedData.Keys.Contains("coinCost") ? int.Parse(passedData["coinCost"].ToString()) : 0,
		};
	}

	public static List<Egg> Create(List<JsonData> passedData){
		List<Egg> returnList = new List<Egg>();
		foreach(JsonData data in passedData){
			Egg Egg = new Egg();
			Egg.data = data;
			Egg.id = data.Keys.Contains("id") ? data["id"].ToString() : string.Empty;
			Egg.rarity = data.Keys.Contains("rarity") ? data["rarity"].ToString() : string.Empty;
			Egg.assetPath = data.Keys.Contains("assetPath") ? data["assetPath"].ToString() : string.Empty;
			Egg.minigameAsset = data.Keys.Contains("minigameAsset") ? data["minigameAsset"].ToString() : string.Empty;
			Egg.timer = data.Keys.Contains("timer") ? int.Parse(data["timer"].ToString()) : 0;
			Egg.contentAmount = data.Keys.Contains("contentAmount") ? int.Parse(data["contentAmount"].ToString()) : 0;
			Egg.contentId = data.Keys.Contains("contentId") ? data["contentId"].ToString() : string.Empty;
			// coinCost is parsed like timer and contentAmount: int.Parse throws on non-integer
			// text, and a missing key leaves 0.
			Egg.coinCost = data.Keys.Contains("coinCost") ? int.Parse(data["coinCost"].ToString()) : 0;

			returnList.Add(Egg);
		}
		return returnList;
	}

    public static void Prefetch() {
		foreach (var egg in Egg.Create(Egg.GetAllFromCategoryNameList("Items", "Egg"))) {
            // Dictionary.Add throws ArgumentException on an id already present, so duplicate egg
            // ids in the data, or a second Prefetch call, raise it.
            Eggs.Add(egg.id, egg);
        }
	}
    
    /// <summary>
    /// Returns one contentId per input id in the same order, repeating it for repeated ids. An id
    /// absent from Eggs throws KeyNotFoundException, and an empty list gives an empty result.
    /// </summary>
    public static List<string> GetContentIdForListOfEggs(List<string> eggs) {
        List<string> contentIds = new List<string>();
        foreach(var eggId in eggs) {
            contentIds.Add(Eggs[eggId].contentId);
        }

        return contentIds;
    }
}
