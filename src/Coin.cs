/*
 * Wraps one coin row of parsed JSON in a Coin object, keeping the raw JsonData in the inherited
 * data field next to typed copies of its id, asset paths and coin amount. Both Create overloads
 * read the same keys with the same defaults.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using LitJson;

public class Coin: BaseDAO {

	public string id;
	public string assetPath;
	public string minigameAsset;
	public int coinsAmount;

	/// <summary>
	/// A missing key yields an empty string or 0, and coinsAmount goes through int.Parse, which
	/// throws FormatException if the value's text is not a whole number.
	/// </summary>
	public static Coin Create(JsonData passedData){
		return new Coin{
			data = passedData,
			id = passedData.Keys.Contains("id") ? passedData["id"].ToString() : string.Empty,
			assetPath = passedData.Keys.Contains("assetPath") ? passedData["assetPath"].ToString() : string.Empty,
			minigameAsset = passedData.Keys.Contains("minigameAsset") ? passedData["minigameAsset"].ToString() : string.Empty,
			coinsAmount = passedData.Keys.Contains("coinsAmount") ? int.Parse(passedData["coinsAmount"].ToString()) : 0,
		};
	}

	public static List<Coin> Create(List<JsonData> passedData){
		List<Coin> returnList = new List<Coin>();
		foreach(JsonData data in passedData){
			Coin Coin = new Coin();
			Coin.data = data;
			Coin.id = data.Keys.Contains("id") ? data["id"].ToString() : string.Empty;
			Coin.assetPath = data.Keys.Contains("assetPath") ? data["assetPath"].ToString() : string.Empty;
			Coin.minigameAsset = data.Keys.Contains("minigameAsset") ? data["minigameAsset"].ToString() : string.Empty;
			Coin.coinsAmount = data.Keys.Contains("coinsAmount") ? int.Parse(data["coinsAmount"].ToString()) : 0;

			returnList.Add(Coin);
		}
		return returnList;
	}
}
