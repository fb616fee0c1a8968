/*
 * Builds EggContent rows and groups them two ways for lookup: EggContentById collects every row
 * under its eggContentId, and EggContentByEgg maps each egg id to the rows found through that
 * egg's contentId. Prefetch fills both, and IsEggInMachine reads only EggContentById, so it
 * depends on Prefetch having run. The per-egg query methods go back to BaseDAO searches on each
 * call instead of using these dictionaries.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using LitJson;

public class EggContent: BaseDAO {

	public string eggContentId;
	public string entityType;
	public string entityId;
	public int weight;
	public int quantity;

    /// <summary>
    /// Keyed by eggContentId; several rows share one key, so each value is a list.
    /// </summary>
    static Dictionary<string, List<EggContent>> EggContentById = new Dictionary<string, List<EggContent>>();
    static Dictionary<string, List<EggContent>> EggContentByEgg = new Dictionary<string, List<EggContent>>();
	public static EggContent Create(JsonData passedData){
		return new EggContent{
			data = passedData,
			eggContentId = passedData.Keys.Contains("eggContentId") ? passedData["eggContentId"].ToString() : string.Empty,
			entityType = passedData.Keys.Contains("entityType") ? passedData["entityType"].ToString() : string.Empty,
			entityId = passedData.Keys.Contains("entityId") ? passedData["entityId"].ToString() : string.Empty,
			weight = passedData.Keys.Contains("weight") ? int.Parse(passedData["weight"].ToString()) : 0,
			quantity = passedData.Keys.Contains("quantity") ? int.Parse(passedData["quantity"].ToString()) : 0,
		};
	}

	public static List<EggContent> Create(List<JsonData> passedData){
		List<EggContent> returnList = new List<EggContent>();
		foreach(JsonData data in passedData){
			EggContent EggContent = new EggContent();
			EggContent.data = data;
			EggContent.eggContentId = data.Keys.Contains("eggContentId") ? data["eggContentId"].ToString() : string.Empty;
			EggContent.entityType = data.Keys.Contains("entityType") ? data["entityType"].ToString() : string.Empty;
			EggContent.entityId = data.Keys.Contains("entityId") ? data["entityId"].ToString() : string.Empty;
			EggContent.weight = data.Keys.Contains("weight") ? int.Parse(data["weight"].ToString()) : 0;
			EggContent.quantity = data.Keys.Contains("quantity") ? int.Parse(data["quantity"].ToString()) : 0;

			returnList.Add(EggContent);
		}
		return returnList;
	}

	public static void Prefetch(){
		Init();
	}

	private static void Init(){
		GetContentOfAllEgg();
		GetAllEggContent();
	}

	public static void GetAllEggContent(){
		// Each call appends every row to the lists already stored; the dictionary is never
		// cleared.
		foreach (EggContent eggContent in EggContent.Create(EggContent.GetAllFromCategoryNameList("Items","EggContent"))) {
            if (!EggContentById.ContainsKey(eggContent.eggContentId)){
                EggContentById.Add(eggContent.eggContentId, new List<EggContent>());
            }
            EggContentById[eggContent.eggContentId].Add(eggContent);
        }
	}

	/// <summary>
	/// Two lookups: the egg row by id, then every Items/EggContent row whose eggContentId equals
	/// that egg's contentId.
	/// </summary>
	public static List<EggContent> GetContetnOfEgg(string eggId){
		Egg egg = Egg.Create(SearchInsideCategoryByField("Items", "Egg", "id", eggId));

		return EggContent.Create(SearchInsideCategoryByFieldList("Items","EggContent","eggContentId", egg.contentId));
	}

	public static int GetAmountOfContentForEgg(string eggId){
		return GetContetnOfEgg(eggId).Count;
	}

	public static Dictionary<string, List<EggContent>> GetContentOfAllEgg(){
		//FOR CACHING
		if (EggContentByEgg.Count > 0){
			return EggContentByEgg;
		}

		Dictionary<string, List<EggContent>> eggContentByEgg = new Dictionary<string, List<EggContent>> ();

		foreach (JsonData eggData in Egg.GetAllFromCategoryName("Items","Egg")) {
			// Reads eggData["id"] without a key check and uses Dictionary.Add, so a duplicate egg
			// id throws ArgumentException.
			eggContentByEgg.Add (eggData["id"].ToString(), EggContent.GetContetnOfEgg (eggData["id"].ToString()));
		}
		EggContentByEgg = eggContentByEgg;
		return eggContentByEgg;
	}

	public static Dictionary<string, int> GetAmountOfAllEggs(){
		Dictionary<string, int> eggAmount = new Dictionary<string, int> ();
		foreach (JsonData eggData in Egg.GetAllFromCategoryName("Items","Egg")) {
			eggAmount.Add (eggData["id"].ToString(), EggContent.GetAmountOfContentForEgg (eggData["id"].ToString()));
		}
		return eggAmount;
	}

	public static List<EggContent> GetListOfEggcontent(Egg egg){
		return EggContent.Create(BaseDAO.SearchInsideCategoryByFieldList("Items","EggContent","eggContentId", egg.contentId));
    }

    /// <summary>
    /// Sums the weights of the egg's content rows; rows with weights 10, 30 and 60 give 100.
    /// </summary>
    public static int GetWeightByEgg(Egg egg) {
		List<EggContent> contents = GetListOfEggcontent(egg);
		return contents.Sum(x => x.weight);
    }

    /// <summary>
    /// contents holds eggContentId values. Returns true as soon as any of their groups has a row
    /// whose entityId equals toyId, and false for an empty list. A value not present in
    /// EggContentById throws KeyNotFoundException.
    /// </summary>
    public static bool IsEggInMachine(List<string> contents, string toyId) {
		bool toyPresent = false;
		foreach(var content in contents) {

			toyPresent = EggContentById[content].Where(x => x.entityId == toyId).ToList().Count > 0;
			if (toyPresent) {
				return toyPresent;
			}
		}
		return false;
	}
}
