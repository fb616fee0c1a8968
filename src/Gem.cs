/*
 * Wraps one gem row of parsed JSON in a Gem object, keeping the raw JsonData in the inherited data
 * field alongside typed copies of its id, asset paths and gem amount.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using LitJson;

public class Gem: BaseDAO {

	public string id;
	public string assetPath;
	public string minigameAsset;
	public int gemsAmount;

	public static Gem Create(JsonData passedData){
		return new Gem{
			data = passedData,
			id = passedData.Keys.Contains("id") ? passedData["id"].ToString() : string.Empty,
			assetPath = passedData.Keys.Contains("assetPath") ? passedData["assetPath"].ToString() : string.Empty,
			minigameAsset = passedData.Keys.Contains("minigameAsset") ? passedData["minigameAsset"].ToString() : string.Empty,
			gemsAmount = passedData.Keys.Contains("gemsAmount") ? int.Parse(passedData["gemsAmount"].ToString()) : 0,
		};
	}

	/// <summary>
	/// Builds one Gem per row in input order with the same keys and defaults as the single-row
	/// Create: an empty string for a missing text key, 0 for a missing gemsAmount, and a
	/// FormatException from int.Parse for non-integer text.
	/// </summary>
	public static List<Gem> Create(List<JsonData> passedData){
		List<Gem> returnList = new List<Gem>();
		foreach(JsonData data in passedData){
			Gem Gem = new Gem();
			Gem.data = data;
			Gem.id = data.Keys.Contains("id") ? data["id"].ToString() : string.Empty;
			Gem.assetPath = data.Keys.Contains("assetPath") ? data["assetPath"].ToString() : string.Empty;
			Gem.minigameAsset = data.Keys.Contains("minigameAsset") ? data["minigameAsset"].ToString() : string.Empty;
			Gem.gemsAmount = data.Keys.Contains("gemsAmount") ? int.Parse(data["gemsAmount"].ToString()) : 0;

			returnList.Add(Gem);
		}
		return returnList;
	}
}
