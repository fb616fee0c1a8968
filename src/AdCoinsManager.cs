/*
 * Supplies coin rewards read from the Parameters data: a tier table of rewards by number of owned
 * toys, and a fixed flying-ad amount from the coins_per_ad config entry. Init runs once after
 * InitializationManager is ready and is guarded by ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdCoinsManager : Singleton<AdCoinsManager> {

    public bool ready = false;

    private List<AdCoinsPerToys> adCoins = new List<AdCoinsPerToys> ();

    // Use this for initialization
    IEnumerator Start () {
        while (!Singleton<InitializationManager>.Instance.IsReady ()) {
            yield return null;
        }

        if (!ready) {
            Init ();
        }

    }

    void Init () {
        if (ready) {
            return;
        }

        LitJson.JsonData rows = DAO.GetAllFromCategoryName ("Parameters", "AdCoinsPerToys");
        foreach (LitJson.JsonData row in rows) {
            this.adCoins.Add (AdCoinsPerToys.Create (row));
        }

        // int.Parse throws if the config value is not an integer.
        this._coinsForFlyingAd = int.Parse (Config
            .Create (DAO.SearchInsideCategoryByField ("Parameters", "Config", "key", "coins_per_ad"))
            .value);

        ready = true;

    }

    public bool IsReady () {
        return ready;
    }

    /// <summary>
    /// -1 means the value has not been read yet. The property parses the config on first use if
    /// Init has not already set it.
    /// </summary>
    private int _coinsForFlyingAd = -1;

    private int coinsForFlyingAd {
        get {
            if (this._coinsForFlyingAd == -1) {
                this._coinsForFlyingAd = int.Parse (Config
                    .Create (DAO.SearchInsideCategoryByField ("Parameters", "Config", "key", "coins_per_ad"))
                    .value);

            }

            return this._coinsForFlyingAd;
        }
    }

    public int GetCoinsAmountPerToysOwned () {
        int ownedToys = Singleton<PlayerManager>.Instance.GetcollectedToys ().Count;

        int coinsForOwnedToys = 0;
        // Assumes rows are in ascending amountOfToys order. It keeps the reward of the last tier
        // reached and stops at the first tier not reached. With tiers 0→10, 5→20 and 10→30, owning
        // 7 toys gives 20; owning fewer than every tier gives 0.
        foreach (AdCoinsPerToys adCoin in this.adCoins) {
            if (ownedToys >= adCoin.amountOfToys) {
                coinsForOwnedToys = adCoin.coinsReward;
                continue;
            }

            break;
        }

        return coinsForOwnedToys;
    }

    public int GetCoinsForFlyingAd () {
        return this.coinsForFlyingAd;
    }
}
