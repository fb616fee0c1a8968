/*
 * Loads the gem definitions from the "Items" category once, guarded by ready, and returns a gem by
 * id or picks one uniformly at random.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class GemManagar : Singleton<GemManagar>
{
    private List<Gem> gems = new List<Gem>();
    private System.Random rnd = new System.Random ();

    public bool ready = false;

    void Start()
    {
        if (ready) return;
        var gemsJson = DAO.GetAllFromCategoryName ("Items", "Gem");
        foreach (JsonData gemJson in gemsJson)
        {
            gems.Add (Gem.Create (gemJson));
        }
        ready = true;
    }

    public bool IsReady ()
    {
        return ready;
    }

    public Gem GetOneRandom()
    {
        if (!IsReady ()) Start ();

        // Next(0, Count) yields 0 to Count-1; with no gems the index is 0 and the list lookup
        // throws.
        return gems [rnd.Next (0, gems.Count)];
    }

    public Gem GetOneById(string id)
    {
        if (!IsReady()) Start();

        foreach (Gem gem in gems)
        {
            if (gem.id == id)
            {
                return gem;
            }
        }

        return null;
    }
}
