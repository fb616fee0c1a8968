using UnityEngine;
using Jalvinix.Common;

/// <summary>
/// Resolves its three popups once in Start, so AddCoins, AddGems and ShowPasscodeDialog assume
/// Start has already run.
/// </summary>
public class PasscodeController : Singleton<PasscodeController>
{
    PopupGetCoinController pgcc;
    PopupGetGemController pggc;
    PopupPasscodeController ppc;

    void Start() {
        pgcc = Singleton<PopupManager>.Instance.GetPopup("PopupGetCoin").GetComponent<PopupGetCoinController>();
        pggc = Singleton<PopupManager>.Instance.GetPopup("PopupGetGem").GetComponent<PopupGetGemController>();
        ppc = Singleton<PopupManager>.Instance.GetPopup("PopupPasscode").GetComponent<PopupPasscodeController>();
    }

    public void AddCoins (int amount) {
        Coin coin = Coin.Create(DAO.SearchInsideCategoryByField("Items", "Coin", "id", "COIN_01"));
        coin.coinsAmount = amount;
        pgcc.Init(coin, false, true);
    }

    public void AddGems(int amount)
    { 
        Gem gem = Gem.Create(DAO.SearchInsideCategoryByField("Items", "Gem", "id", "GEM_01"));
        gem.gemsAmount = amount;
        pggc.Init(gem);
        Singleton<PlayerManager>.Instance.GiveGems(gem.gemsAmount);
    }

    public void ShowPasscodeDialog() {
        ppc.ToggleVisibility();
    }
}
