/*
 * Shows a coin reward popup. Init stores the coin and reads the coin multiplier from the config
 * table. It then fills the image and amount, shows the popup and, by default, credits the base
 * coins at once. The ad button calls ViewAddForExtraCoins, which runs an ad; on success it builds
 * a coin worth only the bonus and runs Init again on the shared "PopupGetCoin" popup, which
 * credits it. HidePopup moves the tutorial along while it is unfinished.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PopupGetCoinController : PopupBaseController 
{
	[SerializeField]
	PopupAnimationsBehaviour coinsPopup;
	[SerializeField]
	GameObject coinImage;
	[SerializeField]
	Text _text;
	[SerializeField]
	Text multiplierText;

	[SerializeField]
	GameObject Boost;

	Coin _coin;

    int _coinsMultiplier = 1;

    /// <summary>
    /// The bonus is only the extra above the base amount. With 50 coins and a multiplier of 3 it is
    /// 50*3-50 = 100; a multiplier of 1 gives 0, and a null coin gives 0.
    /// </summary>
    int bonusCoinsAmount
    {
        get 
        {
            if(_coin == null) {
                return 0;
            }
            return _coin.coinsAmount * _coinsMultiplier - _coin.coinsAmount;
        }
    }
    
    public void Init(Coin coin, bool showBoost = true, bool giveCoinsImmediately = true) 
	{		
		_coin = coin;
        // The multiplier is read again on every Init. int.Parse throws on a non-integer config
        // value, which stops Init before anything is shown or credited.
        _coinsMultiplier = int.Parse(Config.Create(DAO.SearchInsideCategoryByField("Parameters", "Config", "key", "coins_multiplier")).value);
		multiplierText.text = string.Format(Singleton<LocalizationManager>.Instance.GetLocalizationText("popup_get_coin_watch_ad_button_amount_formated"), bonusCoinsAmount.ToString());

        Jalvinix.Common.Utils.RemoveAllChildren(coinImage.transform);
        
		Instantiate(Resources.Load(coin.assetPath) as GameObject, coinImage.transform, false);
		_text.text = coin.coinsAmount.ToString();
		
		// Show, unless already shown, as when the ad's bonus comes in on this popup
		if (!IsVisible()) {
			ToggleVisibility();
		}

		// The ad boost button appears only when the caller allows it and the connection, ad system
		// and tutorial are all ready.
		Boost.SetActive(showBoost && Singleton<InitializationManager>.Instance.IsConnectionReady() && Singleton<AdManager>.Instance.IsReady() && Singleton<PlayerManager>.Instance.IsTutorialDone());

        if (giveCoinsImmediately)
        {
		    Singleton<PlayerManager>.Instance.GiveCoins(_coin.coinsAmount);
        }
	}

    public override void HidePopup()
    {
        base.HidePopup();
        // Until the tutorial is done, closing resets content through an entity flag, points the
        // tutorial arrow at the slots and shows Clawbert's speed-up line.
        if (!Singleton<PlayerManager>.Instance.IsTutorialDone())
        {
            var context = Entitas.Contexts.sharedInstance.game;
            var e = context.CreateEntity();
            e.IsResetContent(true);

            GameObject.Find("/Canvas/SlotsContainer").GetComponent<SlotsController>().ShowHideTutorialArrow(true);
            Util.ClawbertSpeak(Singleton<LocalizationManager>.Instance.GetLocalizationText("tutorial_clawbert_pay_speedup"), 6f);
        }
    }

	public void ViewAddForExtraCoins()
	{
		System.Action<bool> callback = (success) => {
			if(success) {
				// The bonus must be read before _coin is cleared, because bonusCoinsAmount returns
				// 0 once _coin is null.
				int extraCoins = bonusCoinsAmount;
                _coin = null;
				Coin theExtraCoin = Coin.Create(DAO.SearchInsideCategoryByField("Items", "Coin", "id", "COIN_01"));
				theExtraCoin.coinsAmount = extraCoins;
				PopupGetCoinController popupGetCoinController = Singleton<PopupManager>.Instance.GetPopup("PopupGetCoin").GetComponent<PopupGetCoinController>();
				// Passing showBoost false stops the bonus popup from offering another ad. Passing
				// true credits the bonus, so the player gets base plus bonus in total.
				popupGetCoinController.Init(theExtraCoin, false, true);
                
			} else {
				// On a failed ad the coin is dropped too, so a later read of the bonus gives 0.
				_coin = null;
			}
		};

		// Check if this popup has a watch ad branch or default branch
        WatchAdBehaviour watchAdBehaviour = this.gameObject.GetComponent<WatchAdBehaviour>();
		// A WatchAdBehaviour on this object takes priority; otherwise the AdManager rewarded ad is
		// used with the same callback.
		if(watchAdBehaviour != null) {
			watchAdBehaviour.WatchAd(callback);
		} else {
			Singleton<AdManager>.Instance.RewardWithAd(callback);
		}		
	}
}
