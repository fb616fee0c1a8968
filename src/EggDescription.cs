/*
 * Wraps description rows as EggDescription objects holding an id and a text, with the raw JsonData
 * kept in the inherited data field.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using LitJson;

public class EggDescription: BaseDAO {

	public string id;
	public string description;

	public static EggDescription Create(JsonData passedData){
		return new EggDescription{
			data = passedData,
			id = passedData.Keys.Contains("id") ? passedData["id"].ToString() : string.Empty,
			description = passedData.Keys.Contains("description") ? passedData["description"].ToString() : string.Empty,
		};
	}

	/// <summary>
	/// Builds one object per row in input order, reading the same keys as the single-row Create and
	/// defaulting each missing key to an empty string.
	/// </summary>
	public static List<EggDescription> Create(List<JsonData> passedData){
		List<EggDescription> returnList = new List<EggDescription>();
		foreach(JsonData data in passedData){
			EggDescription EggDescription = new EggDescription();
			EggDescription.data = data;
			EggDescription.id = data.Keys.Contains("id") ? data["id"].ToString() : string.Empty;
			EggDescription.description = data.Keys.Contains("description") ? data["description"].ToString() : string.Empty;

			returnList.Add(EggDescription);
		}
		return returnList;
	}
}
