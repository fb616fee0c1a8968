/*
 * Wraps a localization row of parsed JSON as an object holding its key, a text value, and English
 * and Spanish strings, keeping the raw JsonData in the inherited data field.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using LitJson;

public class Localization: BaseDAO {

	public string key;
	public string text;
	public string English;
	public string Spanish;

	/// <summary>
	/// All four fields are read with ToString and no parsing. A missing key becomes an empty string
	/// rather than null.
	/// </summary>
	public static Localization Create(JsonData passedData){
		return new Localization{
			data = passedData,
			key = passedData.Keys.Contains("key") ? passedData["key"].ToString() : string.Empty,
			text = passedData.Keys.Contains("text") ? passedData["text"].ToString() : string.Empty,
			English = passedData.Keys.Contains("English") ? passedData["English"].ToString() : string.Empty,
			Spanish = passedData.Keys.Contains("Spanish") ? passedData["Spanish"].ToString() : string.Empty,
		};
	}

	/// <summary>
	/// Produces one object per row in input order, with the same keys and defaults as the
	/// single-row Create.
	/// </summary>
	public static List<Localization> Create(List<JsonData> passedData){
		List<Localization> returnList = new List<Localization>();
		foreach(JsonData data in passedData){
			Localization Localization = new Localization();
			Localization.data = data;
			Localization.key = data.Keys.Contains("key") ? data["key"].ToString() : string.Empty;
			Localization.text = data.Keys.Contains("text") ? data["text"].ToString() : string.Empty;
			Localization.English = data.Keys.Contains("English") ? data["English"].ToString() : string.Empty;
			Localization.Spanish = data.Keys.Contains("Spanish") ? data["Spanish"].ToString() : string.Empty;

			returnList.Add(Localization);
		}
		return returnList;
	}
}
