/*
 * Loads every pinata from Items/Pinata in Start and serves random or by-id picks; both lookups run
 * the loading first if it has not happened yet.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class PinataManager : Singleton<PinataManager>
{
    public bool ready = false;
    List<Pinata> pinatas = new List<Pinata>();
    System.Random rnd = new System.Random();

    public PinataManager() { }

    void Start()
    {
        var pinatasJson = DAO.GetAllFromCategoryName("Items", "Pinata");

        foreach (JsonData tempPinataJson in pinatasJson)
        {
            pinatas.Add(Pinata.Create(tempPinataJson));
        }

        ready = true;
    }

    public bool IsReady() { return ready; }



    public Pinata GetOneRandom()
    {
        if (!IsReady())
        {
            Start();
        }
        // The upper bound is exclusive, so any index from 0 to Count-1 can come out; with no
        // pinatas the index throws.
        return pinatas[rnd.Next(0, pinatas.Count)];
    }

    public Pinata GetOneById(string id)
    {
        if (!IsReady())
        {
            Start();
        }
        foreach (Pinata pinata in pinatas)
        {
            if (pinata.id == id)
            {
                return pinata;
            }
        }
        return null;
    }
}
