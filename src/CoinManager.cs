/*
 * Loads every coin definition from the "Items"/"Coin" data category into a list once, then hands
 * out coins by random pick or by id. Either lookup calls Start first if loading has not yet
 * happened, so callers need not wait for Unity's Start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CoinManager : Singleton<CoinManager>
{
    /// <summary>
    /// Set only after the list is filled; Start returns early when it is true, so repeated calls
    /// never load the coins twice.
    /// </summary>
    public bool ready = false;

    private List<Coin> coins = new List<Coin>();
    private System.Random rnd = new System.Random();

    void Start()
    {
        if (this.ready)
        {
            return;
        }
        LitJson.JsonData coinsJSON = DAO.GetAllFromCategoryName("Items", "Coin");

        foreach (LitJson.JsonData coinJSON in coinsJSON)
        {
            this.coins.Add(Coin.Create(coinJSON));
        }
        this.ready = true;
    }

    public bool IsReady()
    {
        return this.ready;
    }

    public Coin GetOneRandom()
    {
        if (!IsReady())
        {
            Start();
        }

        // The upper bound of Next is exclusive, so the index ranges over 0 to Count - 1.
        return this.coins[rnd.Next(0, this.coins.Count)];
    }

    public Coin GetOneById(String id)
    {
        if (!IsReady())
        {
            Start();
        }

        // A linear scan where the first matching id wins; null comes back when none match.
        foreach (Coin coin in this.coins)
        {
            if (coin.id == id)
            {
                return coin;
            }
        }

        return null;
    }
}
