/*
 * Turns content rows into ContentData objects and finds the rows attached to a machine. The
 * machine's contentDataId is matched against the id of every ContentData row, so one id names a
 * whole group of weighted entries. The weight total for the player's current machine is cached in
 * two static fields and recomputed when that machine changes or the cached sum is 0.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using LitJson;

public class ContentData: BaseDAO {

	public string id;
	public string entityType;
	public string entityId;
	public int weight;

	public static ContentData Create(JsonData passedData){
		return new ContentData{
			data = passedData,
			id = passedData.Keys.Contains("id") ? passedData["id"].ToString() : string.Empty,
			entityType = passedData.Keys.Contains("entityType") ? passedData["entityType"].ToString() : string.Empty,
			entityId = passedData.Keys.Contains("entityId") ? passedData["entityId"].ToString() : string.Empty,
			weight = passedData.Keys.Contains("weight") ? int.Parse(passedData["weight"].ToString()) : 0,
		};
	}

	public static List<ContentData> Create(List<JsonData> passedData){
		List<ContentData> returnList = new List<ContentData>();
		foreach(JsonData data in passedData){
            ContentData contentData = new ContentData();
			contentData.data = data;
			contentData.id = data.Keys.Contains("id") ? data["id"].ToString() : string.Empty;
			contentData.entityType = data.Keys.Contains("entityType") ? data["entityType"].ToString() : string.Empty;
			contentData.entityId = data.Keys.Contains("entityId") ? data["entityId"].ToString() : string.Empty;
			contentData.weight = data.Keys.Contains("weight") ? int.Parse(data["weight"].ToString()) : 0;

			returnList.Add(contentData);
		}
		return returnList;
	}

	public static List<ContentData> GetContentForMachine(string machineId){
		Machine machine = Machine.Create(SearchInsideCategoryByField("Areas", "Machine", "id", machineId));
        // Two lookups: the machine row by id, then every Areas/ContentData row whose id equals
        // that machine's contentDataId.
        return Create(SearchInsideCategoryByFieldList("Areas", "ContentData", "id", machine.contentDataId));
    }

	public static List<ContentData> GetContentForActualMachine(){
		return GetContentForMachine(PlayerManager.Instance.GetCurrentMachine());
	}

	public static List<ContentData> GetContentForMachineByType(string machineId, string type){
		List<ContentData> contentList = ContentData.GetContentForMachine(machineId);
		if(contentList != null) {
			// Keeps only entries whose entityType equals type exactly, using ordinal,
			// case-sensitive string equality.
			contentList = contentList.Where(x => x.entityType == type).ToList();
		}
		return contentList;
	}

    private static int contentWeightActualMachine = 0;
    private static string currentMachine;
	public static int GetContentWeightForActualMachine(){
        // A cached total of 0 also forces a recount, so a machine whose weights sum to 0 is summed
        // again on every call. Example: weights 5, 10 and 25 give 40, reused until the current
        // machine id differs from currentMachine.
        if (contentWeightActualMachine == 0 || PlayerManager.Instance.GetCurrentMachine() != currentMachine) {
            contentWeightActualMachine = GetContentForActualMachine().Sum (x => x.weight);
            currentMachine = PlayerManager.Instance.GetCurrentMachine();
        }
        return contentWeightActualMachine;
    }

    public static void Prefetch() {
        ContentData.GetContentWeightForActualMachine();
    }
    
}
