/*
 * Wraps machine rows from the Areas/Machine category as Machine objects. Each carries the
 * machine's content link, slot and reset prices with their prefab names, asset paths, display name
 * and unlock fields. ContentData.GetContentForMachine loads a Machine by id and uses its
 * contentDataId to pick the machine's group of ContentData rows. GetAll converts every machine row
 * through the single-row Create and returns fresh objects on each call, with no caching.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using LitJson;

public class Machine: BaseDAO {

	public string id;
	/// <summary>
	/// Matched against the id of ContentData rows, which may share one id, to form this machine's
	/// weighted content.
	/// </summary>
	public string contentDataId;
	/// <summary>
	/// Price fields parse with int.Parse and default to 0 when their key is missing; the paired
	/// prefab fields stay strings.
	/// </summary>
	public int slot2GemPrice;
	public string slot2GemPrefab;
	public int slot3GemPrice;
	public string slot3GemPrefab;
	/// <summary>
	/// resetCurrency is kept as the raw string from the row; nothing here checks it against any set
	/// of values.
	/// </summary>
	public int resetPrice;
	public string resetCurrency;
	public string resetCurrencyPrefab;
	public string clawMachineAssetPath;
	public string backgroundAssetPath;
	public string slotAssetPath;
	public string collectionAssetPath;
	public string machineName;
	/// <summary>
	/// toysToUnlockAmount defaults to 0 and toysToUnlockMachineId to an empty string when absent
	/// from the row.
	/// </summary>
	public int toysToUnlockAmount;
	public string toysToUnlockMachineId;

	/// <summary>
	/// Each of the sixteen fields reads its same-named key. A missing key gives an empty string or
	/// 0, and any of the four integer fields with non-integer text makes int.Parse throw
	/// FormatException.
	/// </summary>
	public static Machine Create(JsonData passedData){
		return new Machine{
			data = passedData,
			id = passedData.Keys.Contains("id") ? passedData["id"].ToString() : string.Empty,
			contentDataId = passedData.Keys.Contains("contentDataId") ? passedData["contentDataId"].ToString() : string.Empty,
			slot2GemPrice = passedData.Keys.Contains("slot2GemPrice") ? int.Parse(passedData["slot2GemPrice"].ToString()) : 0,
			slot2GemPrefab = passedData.Keys.Contains("slot2GemPrefab") ? passedData["slot2GemPrefab"].ToString() : string.Empty,
			slot3GemPrice = passedData.Keys.Contains("slot3GemPrice") ? int.Parse(passedData["slot3GemPrice"].ToString()) : 0,
			slot3GemPrefab = passedData.Keys.Contains("slot3GemPrefab") ? passedData["slot3GemPrefab"].ToString() : string.Empty,
			resetPrice = passedData.Keys.Contains("resetPrice") ? int.Parse(passedData["resetPrice"].ToString()) : 0,
			resetCurrency = passedData.Keys.Contains("resetCurrency") ? passedData["resetCurrency"].ToString() : string.Empty,
			resetCurrencyPrefab = passedData.Keys.Contains("resetCurrencyPrefab") ? passedData["resetCurrencyPrefab"].ToString() : string.Empty,
			clawMachineAssetPath = passedData.Keys.Contains("clawMachineAssetPath") ? passedData["clawMachineAssetPath"].ToString() : string.Empty,
			backgroundAssetPath = passedData.Keys.Contains("backgroundAssetPath") ? passedData["backgroundAssetPath"].ToString() : string.Empty,
			slotAssetPath = passedData.Keys.Contains("slotAssetPath") ? passedData["slotAssetPath"].ToString() : string.Empty,
			collectionAssetPath = passedData.Keys.Contains("collectionAssetPath") ? passedData["collectionAssetPath"].ToString() : string.Empty,
			machineName = passedData.Keys.Contains("machineName") ? passedData["machineName"].ToString() : string.Empty,
			toysToUnlockAmount = passedData.Keys.Contains("toysToUnlockAmount") ? int.Parse(passedData["toysToUnlockAmount"].ToString()) : 0,
			toysToUnlockMachineId = passedData.Keys.Contains("toysToUnlockMachineId") ? passedData["toysToUnlockMachineId"].ToString() : string.Empty,
		};
	}

	/// <summary>
	/// Repeats the single-row Create field by field for each row in order, so a key added to one
	/// overload has to be added to the other to keep both results alike.
	/// </summary>
	public static List<Machine> Create(List<JsonData> passedData){
		List<Machine> returnList = new List<Machine>();
		foreach(JsonData data in passedData){
			Machine machine = new Machine();
			machine.data = data;
			machine.id = data.Keys.Contains("id") ? data["id"].ToString() : string.Empty;
			machine.contentDataId = data.Keys.Contains("contentDataId") ? data["contentDataId"].ToString() : string.Empty;
			machine.slot2GemPrice = data.Keys.Contains("slot2GemPrice") ? int.Parse(data["slot2GemPrice"].ToString()) : 0;
			machine.slot2GemPrefab = data.Keys.Contains("slot2GemPrefab") ? data["slot2GemPrefab"].ToString() : string.Empty;
			machine.slot3GemPrice = data.Keys.Contains("slot3GemPrice") ? int.Parse(data["slot3GemPrice"].ToString()) : 0;
			machine.slot3GemPrefab = data.Keys.Contains("slot3GemPrefab") ? data["slot3GemPrefab"].ToString() : string.Empty;
			machine.resetPrice = data.Keys.Contains("resetPrice") ? int.Parse(data["resetPrice"].ToString()) : 0;
			machine.resetCurrency = data.Keys.Contains("resetCurrency") ? data["resetCurrency"].ToString() : string.Empty;
			machine.resetCurrencyPrefab = data.Keys.Contains("resetCurrencyPrefab") ? data["resetCurrencyPrefab"].ToString() : string.Empty;
			machine.clawMachineAssetPath = data.Keys.Contains("clawMachineAssetPath") ? data["clawMachineAssetPath"].ToString() : string.Empty;
			machine.backgroundAssetPath = data.Keys.Contains("backgroundAssetPath") ? data["backgroundAssetPath"].ToString() : string.Empty;
			machine.slotAssetPath = data.Keys.Contains("slotAssetPath") ? data["slotAssetPath"].ToString() : string.Empty;
			machine.collectionAssetPath = data.Keys.Contains("collectionAssetPath") ? data["collectionAssetPath"].ToString() : string.Empty;
			machine.machineName = data.Keys.Contains("machineName") ? data["machineName"].ToString() : string.Empty;
			machine.toysToUnlockAmount = data.Keys.Contains("toysToUnlockAmount") ? int.Parse(data["toysToUnlockAmount"].ToString()) : 0;
			machine.toysToUnlockMachineId = data.Keys.Contains("toysToUnlockMachineId") ? data["toysToUnlockMachineId"].ToString() : string.Empty;

			returnList.Add(machine);
		}
		return returnList;
	}

    /// <summary>
    /// Gives the same result as Create(List&lt;JsonData&gt;) over all Areas/Machine rows, built one
    /// row at a time; an empty category gives an empty list.
    /// </summary>
    public static List<Machine> GetAll() {
        List<Machine> returnList = new List<Machine>();
        foreach (JsonData data in GetAllFromCategoryName("Areas", "Machine")) {
            returnList.Add(Machine.Create(data));   
        }
        return returnList;
    }
}
