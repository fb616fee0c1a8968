/*
 * Wraps rows that pair an id with a reset count and a duration in seconds as ResetContentTime
 * objects, keeping the raw JsonData in the inherited data field.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using LitJson;

public class ResetContentTime: BaseDAO {

	public string id;
	public int amountOfResets;
	public int secondsForReset;

	/// <summary>
	/// amountOfResets and secondsForReset parse with int.Parse, which throws on non-integer text. A
	/// missing key gives 0, and a missing id gives an empty string.
	/// </summary>
	public static ResetContentTime Create(JsonData passedData){
		return new ResetContentTime{
			data = passedData,
			id = passedData.Keys.Contains("id") ? passedData["id"].ToString() : string.Empty,
			amountOfResets = passedData.Keys.Contains("amountOfResets") ? int.Parse(passedData["amountOfResets"].ToString()) : 0,
			secondsForReset = passedData.Keys.Contains("secondsForReset") ? int.Parse(passedData["secondsForReset"].ToString()) : 0,
		};
	}

	/// <summary>
	/// Builds one object per row in input order, with the same keys and defaults as the single-row
	/// Create.
	/// </summary>
	public static List<ResetContentTime> Create(List<JsonData> passedData){
		List<ResetContentTime> returnList = new List<ResetContentTime>();
		foreach(JsonData data in passedData){
			ResetContentTime ResetContentTime = new ResetContentTime();
			ResetContentTime.data = data;
			ResetContentTime.id = data.Keys.Contains("id") ? data["id"].ToString() : string.Empty;
			ResetContentTime.amountOfResets = data.Keys.Contains("amountOfResets") ? int.Parse(data["amountOfResets"].ToString()) : 0;
			ResetContentTime.secondsForReset = data.Keys.Contains("secondsForReset") ? int.Parse(data["secondsForReset"].ToString()) : 0;

			returnList.Add(ResetContentTime);
		}
		return returnList;
	}
}
