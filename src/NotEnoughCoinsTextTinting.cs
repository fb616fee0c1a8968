/*
 * Tints a text with notEnoughColor when the player cannot afford requiredCoins of the chosen
 * currency, and restores originalColor otherwise. Setting requiredCoins recolors at once. While
 * enabled, the component listens to the PlayerManager change event that matches currencyToCheck,
 * so the color follows the balance.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class NotEnoughCoinsTextTinting : MonoBehaviour {

    public Text textToTint;
	/// <summary>
	/// Channels are 0–1 fractions, and the three-argument constructor sets alpha to 1.
	/// </summary>
	public Color notEnoughColor = new Color(254f / 255f, 52f / 255f, 52f / 255f);
	public Color originalColor = new Color(1f, 1f, 1f, 1f);

	private int _requiredCoins;
	public int requiredCoins {
		get {
			return _requiredCoins;
		}
		set {
			// The setter recolors immediately, even while the component is disabled.
			_requiredCoins = value;
			UpdateColor();
		}
	}

	public Currencies currencyToCheck;

 	/// <summary>
 	/// These handlers are removed in OnDisable, which also runs when the object is destroyed.
 	/// </summary>
 	void OnEnable() {
        // Update color for insurance
        if (currencyToCheck == Currencies.COIN)
        {
            Singleton<PlayerManager>.Instance.OnChangeCoins -= _CoinsChangedProxy;
            Singleton<PlayerManager>.Instance.OnChangeCoins += _CoinsChangedProxy;
        }
        else if (currencyToCheck == Currencies.GEM)
        {
            Singleton<PlayerManager>.Instance.OnChangePremiumCurrency -= _GemsChangedProxy;
            Singleton<PlayerManager>.Instance.OnChangePremiumCurrency += _GemsChangedProxy;
        }

        UpdateColor();
	}

	void OnDisable() {
		// Both are removed, since currencyToCheck may have changed since OnEnable.
		if (Singleton<PlayerManager>.Instance != null) {
			Singleton<PlayerManager>.Instance.OnChangeCoins -= _CoinsChangedProxy;
			Singleton<PlayerManager>.Instance.OnChangePremiumCurrency -= _GemsChangedProxy;
		}
	}

	private void UpdateColor() {
		// A currency other than COIN or GEM counts as affordable, so the text keeps originalColor.
		bool canAfford = true;
        if(currencyToCheck == Currencies.COIN)
        {
            // Equal amounts count as affordable, for example 100 coins against 100 required.
            canAfford = Singleton<PlayerManager>.Instance.GetCoins() >= requiredCoins;
        }
        else if (currencyToCheck == Currencies.GEM)
        {
            canAfford = Singleton<PlayerManager>.Instance.GetPremiumCurrency() >= requiredCoins;
        }

        if (!canAfford) {
			textToTint.color = notEnoughColor;
		} else {
			textToTint.color = originalColor;
		}
	}

	/// <summary>
	/// Both proxies adapt the event signatures to UpdateColor and ignore the amounts they receive.
	/// </summary>
	private void _CoinsChangedProxy(int newAmount) {
		UpdateColor();
	}

    private void _GemsChangedProxy(int newAmount, int oldAmount)
    {
        UpdateColor();
    }
}
