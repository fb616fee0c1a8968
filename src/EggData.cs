/*
 * Saved state of one egg: its id and its finish time, where DateTime.MinValue means opening has
 * not started.
 */
using System;
using UnityEngine;

[Serializable]
public class EggData
{
    public DateTime whenShouldItFinish;
    public string eggId;

    public EggData(string id)
    {
        eggId = id;

        whenShouldItFinish = DateTime.MinValue;
    }
}
