/*
 * Offers coins in return for watching an ad. Init stores the reward and writes it into both
 * labels. OnWatchAdTap sets up the WatchAdBehaviour on the same GameObject with a result callback
 * and an immediate hook, then starts the ad. A successful result shows the coin reward popup;
 * either result then raises OnFinishConfirmedAdWatch.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupConfirmAdWatchController : PopupBaseController {

	[SerializeField]
	Text coinsToRewardText;

	[SerializeField]
	Text coinsToRewardButtonText;

	int coinsAmount;

	public delegate void ConfirmAdWatch();
	public event ConfirmAdWatch OnFinishConfirmedAdWatch;

	public void Init (int coinsAmount) {
		this.coinsAmount = coinsAmount;
		coinsToRewardButtonText.text = coinsToRewardText.text = coinsAmount.ToString ();
	}

	public void OnWatchAdTap () {
		WatchAdBehaviour watchAd = this.gameObject.GetComponent<WatchAdBehaviour> ();

		// Without a WatchAdBehaviour on this object, the tap does nothing.
		if (watchAd != null) {
			watchAd.callback = (bool success) => {
				if (success) {
					Coin coin = Coin.Create(DAO.SearchInsideCategoryByField("Items", "Coin", "id", "COIN_01"));
                    // The lambda reads the coinsAmount field when the ad finishes, so a later Init
                    // call changes the amount that is granted.
                    coin.coinsAmount = coinsAmount;

                    PopupGetCoinController popup = Singleton<PopupManager>.Instance.GetPopup("PopupGetCoin").GetComponent<PopupGetCoinController>();
					popup.Init(coin, false, false);
				}

				if (OnFinishConfirmedAdWatch != null) {
					OnFinishConfirmedAdWatch ();
				}
			};

			// HidePopup is used here, so a queueable popup raises OnPopupClose as the ad starts.
			watchAd.onWatchAdImmediate = () => { HidePopup(); };
			watchAd.WatchAd (coinsAmount);
		}
	}
}
