using System.Collections.Generic;
using LitJson;
using Newtonsoft.Json;

/// <summary>
/// Base of every catalogue row class. It keeps the row the object was built from and passes the
/// catalogue lookups on to DAO, so the subclasses can call them unqualified.
/// </summary>
public class BaseDAO
{
    /// <summary>
    /// The catalogue row. It is not written into the player save (an assigned Task is saved
    /// inside PlayerData), so a loaded Task has it null.
    /// </summary>
    [JsonIgnore]
    public JsonData data;

    public static JsonData GetAllFromCategoryName(string category, string name)
    {
        return DAO.GetAllFromCategoryName(category, name);
    }

    public static List<JsonData> GetAllFromCategoryNameList(string category, string name)
    {
        return DAO.GetAllFromCategoryNameList(category, name);
    }

    public static JsonData SearchInsideCategoryByField(string category, string name, string field, string search)
    {
        return DAO.SearchInsideCategoryByField(category, name, field, search);
    }

    public static List<JsonData> SearchInsideCategoryByFieldList(string category, string name, string field, string search)
    {
        return DAO.SearchInsideCategoryByFieldList(category, name, field, search);
    }
}
