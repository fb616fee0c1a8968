/*
 * Loads one JSON resource into a static LitJson tree and answers lookups on it. Data is organised
 * as category, then name, then usually an array of records. The lookups are layered:
 * GetAllFromCategory feeds GetAllFromCategoryName, which the search methods filter by comparing
 * one field's string form. GetDataFromEntities and GetDataFromAllEntities build string
 * dictionaries on top of those searches. Init must run before any lookup, because every method
 * reads the static tree it fills.
 */
using LitJson;
using System.Text;
using System;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public static class DAO
{
    static private String jsonString;
    static private JsonData data;
    public static bool ready = false;
    public static void Init()
    {

        // Resources.Load takes a path relative to a Resources folder with no file extension, so
        // this loads the TextAsset at metadata/theClaw.
        string completePath = Path.Combine("metadata", "theClaw");
        jsonString = (Resources.Load(completePath) as TextAsset).text;

        data = JsonMapper.ToObject(jsonString);

        // Parsing is synchronous, so ready is already true when Init returns.
        ready = true;
    }



    public static JsonData GetAll()
    {
        return data;
    }

    public static JsonData GetAllFromCategory(string category)
    {
        // An unknown category yields null rather than throwing, and the lookups below rely on that
        // to return null themselves.
        if (data.Keys.Contains(category))
        {
            return data[category];
        }
        return null;
    }

    public static JsonData GetAllFromCategoryName(string category, string name)
    {
        JsonData dataCategory = GetAllFromCategory(category);
        if (dataCategory != null && dataCategory.Keys.Contains(name))
        {
            return dataCategory[name];
        }
        return null;
    }

    public static List<JsonData> GetAllFromCategoryNameList(string category, string name)
    {
        JsonData categoryData = DAO.GetAllFromCategory(category);
        if (categoryData != null && categoryData.Keys.Contains(name))
        {
            // The JSON array is copied into a List, so callers can use List operations; a missing
            // category or name gives null, not an empty list.
            List<JsonData> returnData = new List<JsonData>();
            foreach (var item in categoryData[name])
            {
                returnData.Add((JsonData)item);
            }
            return returnData;
        }

        return null;
    }

    public static JsonData SearchInsideCategoryByField(string category, string name, string field, string search)
    {
        JsonData data = GetAllFromCategoryName(category, name);
        if (data == null)
        {
            return null;
        }

        for (int i = 0; i < data.Count; i++)
        {
            // Values are compared as strings, so a numeric field holding 5 matches the search "5";
            // only the first matching record is returned.
            if (data[i][field].ToString() == search)
            {
                return data[i];
            }
        }

        return null;
    }  

    public static List<JsonData> SearchInsideCategoryByFieldList(string category, string name, string field, string search)
    {
        JsonData data = GetAllFromCategoryName(category, name);
        List<JsonData> returnData = new List<JsonData>();

        // A failed lookup returns null, while a lookup that succeeds with no matching record
        // returns an empty list.
        if (data == null)
        {
            return null;
        }

        for (int i = 0; i < data.Count; i++)
        {
            if (data[i][field].ToString() == search)
            {
                returnData.Add(data[i]);
            }
        }

        return returnData;
    }

    /// <summary>
    /// Collects the distinct values of the field named by search, in order of first appearance,
    /// each converted to T with Convert.ChangeType; values "A", "B", "A" give [A, B]. The category
    /// and name must exist, because the lookup result is enumerated directly.
    /// </summary>
    public static List<T> GetUniqueListFromCategoryByFieldList<T>(string category, string name, string search, bool allFields = false)
    {
        JsonData data = GetAllFromCategoryName(category, name);
        List<T> returnData = new List<T>();
        foreach (JsonData item in data)
        {
            T elem = (T)Convert.ChangeType(item[search].ToString(), typeof(T));
            if (!returnData.Contains(elem))
            {
                returnData.Add(elem);
            }
        }
        return returnData;
    }

    /// <summary>
    /// Groups records by each distinct value of field; for example, values "red" and "blue" give
    /// two outer entries, each holding GetDataFromEntities for that value.
    /// </summary>
    public static Dictionary<string, Dictionary<string, string>> GetDataFromAllEntities(string category, string name, string field)
    {
        Dictionary<string, Dictionary<string, string>> returnData = new Dictionary<string, Dictionary<string, string>>();
        foreach (string entity in GetUniqueListFromCategoryByFieldList<string>(category, name, field))
        {
            returnData.Add(entity, GetDataFromEntities(category, name, field, entity));
        }
        return returnData;
    }

    /// <summary>
    /// For each record whose field equals search, maps entity_name to param1 through param5 joined
    /// by commas; {entity_name:"x", param1:3, param2:7} gives "x" → "3,7". Every param after param1
    /// is prefixed with a comma, so a record with only param2 gives ",7". entity_name must not
    /// repeat among matched records, because Dictionary.Add throws on a duplicate key.
    /// </summary>
    public static Dictionary<string, string> GetDataFromEntities(string category, string name, string field, string search)
    {
        Dictionary<string, string> returnData = new Dictionary<string, string>();
        List<JsonData> entidade = SearchInsideCategoryByFieldList(category, name, field, search);
        foreach (JsonData amount in entidade)
        {
            StringBuilder amountList = new StringBuilder();
            if (amount.Keys.Contains("param1"))
            {
                amountList.Append(amount["param1"]).ToString();
            }
            if (amount.Keys.Contains("param2"))
            {
                amountList.Append(",");
                amountList.Append(amount["param2"]).ToString();
            }
            if (amount.Keys.Contains("param3"))
            {
                amountList.Append(",");
                amountList.Append(amount["param3"]).ToString();
            }
            if (amount.Keys.Contains("param4"))
            {
                amountList.Append(",");
                amountList.Append(amount["param4"]).ToString();
            }
            if (amount.Keys.Contains("param5"))
            {
                amountList.Append(",");
                amountList.Append(amount["param5"]).ToString();
            }
            
            returnData.Add(amount["entity_name"].ToString(), amountList.ToString());
        }

        return returnData;
    }
}
