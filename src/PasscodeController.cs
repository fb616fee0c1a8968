/*
 * Grants coin or gem amounts through the game's shared reward popups and opens the passcode entry
 * popup. AddCoins and AddGems each build a currency item from the DAO's Items category record,
 * overwrite its amount with the caller's value and pass it to the matching popup's Init.
 */
using UnityEngine;
using Jalvinix.Common;

/// <summary>
/// Looks its three popups up on each use, since the singleton outlives the MainScene that holds them.
/// </summary>
public class PasscodeController : Singleton<PasscodeController>
{
    PopupGetCoinController pgcc { get { return Singleton<PopupManager>.Instance.GetPopup("PopupGetCoin").GetComponent<PopupGetCoinController>(); } }
    PopupGetGemController pggc { get { return Singleton<PopupManager>.Instance.GetPopup("PopupGetGem").GetComponent<PopupGetGemController>(); } }
    PopupPasscodeController ppc { get { return Singleton<PopupManager>.Instance.GetPopup("PopupPasscode").GetComponent<PopupPasscodeController>(); } }

    public void AddCoins (int amount) {
        Coin coin = Coin.Create(DAO.SearchInsideCategoryByField("Items", "Coin", "id", "COIN_01"));
        coin.coinsAmount = amount;
        // The coin item goes only to the popup's Init; unlike AddGems, no PlayerManager call
        // follows here.
        pgcc.Init(coin, false, true);
    }

    public void AddGems(int amount)
    { 
        Gem gem = Gem.Create(DAO.SearchInsideCategoryByField("Items", "Gem", "id", "GEM_01"));
        gem.gemsAmount = amount;
        pggc.Init(gem);
        // Gems are credited by this call, using the same amount that the popup was just given.
        Singleton<PlayerManager>.Instance.GiveGems(gem.gemsAmount);
    }

    public void ShowPasscodeDialog() {
        ppc.ToggleVisibility();
    }
}
