using UnityEngine;

/*
 * The reason the player data and 'player data data' is separated is because it makes is so much easier to load data
 * from the json. This player data now could either contain non serializable objects, or just make it more easy for the
 * player data to be saved.
 */

/// <summary>
/// Item data.
/// </summary>
public class ItemData
{
    /// <summary>
    /// Runtime form of ItemPlayerData, using Unity types; the saved form splits these into plain
    /// floats.
    /// </summary>
    public Vector3 position;
    public Quaternion rotation;

    //Generic
    public string itemType;
    public string dataId;
}
/// <summary>
/// Item player data.
/// </summary>
public class ItemPlayerData
{
    //Position
    public float positionX;

    public float positionY;

    public float positionZ;

    //Rotation
    public float quaternionW;

    public float quaternionX;

    public float quaternionY;

    public float quaternionZ;

    //Generic
    public string itemType;
    /// <summary>
    /// Same fields as ItemData, but position and rotation are stored as separate floats so the
    /// record holds only simple values.
    /// </summary>
    public string dataId;
}
