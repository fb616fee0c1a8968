/*
 * Charges a per-game coin fee before starting the grab minigame. Start waits for initialization,
 * then reads coins_per_game from the Parameters config and shows it. AcceptChargeButton spends
 * that many coins, starts the minigame and closes the popup, but only if the player has at least
 * that many coins.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Jalvinix.Common;

public class PopupChargeCoinsPerPlayController : PopupBaseController {

	[SerializeField]
	Text ChargeCoinsAmount;

	[SerializeField]
	private GrabButtonBehaviour gbb;

	int coinsPerGame;

	IEnumerator Start () {
		while (!Singleton<InitializationManager>.Instance.IsReady()) {
			yield return null;
		}

		// int.Parse throws if the config value is not an integer, which leaves coinsPerGame at 0
		// and the label unchanged.
		coinsPerGame = int.Parse(Config.Create(DAO.SearchInsideCategoryByField("Parameters", "Config", "key", "coins_per_game")).value);
		ChargeCoinsAmount.text = coinsPerGame.ToString();
	}

	public void AcceptChargeButton(){
		if (Singleton<PlayerManager>.Instance.GetCoins() >= coinsPerGame) {
			Singleton<PlayerManager>.Instance.SpendCoins (coinsPerGame);
			gbb.StartMinigame();
			ToggleVisibility();
		} else {
			// When coins are short, the method only logs and the popup stays open.
			Debug.LogError( "Player doesn't have that much coins");
		}
	}
}
