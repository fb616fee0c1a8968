/*
 * Offers to reset the current machine, either free while the player has free resets or for the
 * machine's reset price in its currency. Start waits for initialization, loads the machine and
 * fills the free or paid view; the machine is loaded lazily if needed before then. Both reset
 * actions are guarded by isReseting. They run the timer controller's reset animation when present,
 * or otherwise flag a content reset and record the reset, and then toggle the popup closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupResetMachineController : PopupBaseController 
{
	[SerializeField]
	Transform currencyImage;

	[SerializeField]
	Text currencyAmount;

	[SerializeField]
	Text currencyName;

	[SerializeField]
	Text currencyButtonAmount;

	Machine machine;

	[SerializeField]
	ResetMachineTimerController resetMachineTimerController;

	[SerializeField]
	NotEnoughCoinsTextTinting notEnoughTextTinting;

	bool _isReseting = false;
	/// <summary>
	/// Clearing the flag refreshes the free/paid view, since a finished reset may have used up a
	/// free reset.
	/// </summary>
	bool isReseting
	{
		set
		{
			_isReseting = value;
			if(!_isReseting)
			{
				this.RefreshResettingContents();
			}
		}
		get
		{
			return _isReseting;
		}
	}

	[Header("Free elements")]
	[SerializeField]
	GameObject freeButton;
	[SerializeField]
	GameObject freeContentContainer;
	[SerializeField]
	GameObject nonFreeContentContainer;
	[SerializeField]
	GameObject nonFreeButton;

	System.Collections.IEnumerator Start()
    {
        while (!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }

		// The machine is loaded only after initialization; until then it stays null, and
		// RefreshResettingContents and ChargeGemsAndResetTheMachine load it themselves if needed.
		machine = Machine.Create(DAO.SearchInsideCategoryByField("Areas", "Machine", "id", Singleton<PlayerManager>.Instance.GetCurrentMachine()));

		this.RefreshResettingContents();
	}

	private void DisplayFreeElements(bool show)
	{
		freeContentContainer.SetActive(show);
		freeButton.SetActive(show);
		nonFreeContentContainer.SetActive(!show);
		nonFreeButton.SetActive(!show);
	}

	private void RefreshResettingContents()
	{
		// Any free reset left shows the free layout only; the price display is filled only for the
		// paid layout.
		if(Singleton<PlayerManager>.Instance.GetFreeResetsAmount() > 0)
		{
			DisplayFreeElements(true);
		}
		else
		{
			DisplayFreeElements(false);

			if(machine == null) {
				machine = Machine.Create(DAO.SearchInsideCategoryByField("Areas", "Machine", "id", Singleton<PlayerManager>.Instance.GetCurrentMachine()));
			}

			if(notEnoughTextTinting != null) {
				notEnoughTextTinting.currencyToCheck = Util.CurrencyWithId(machine.resetCurrency);
				notEnoughTextTinting.requiredCoins = machine.resetPrice;
			}

			int amount = machine.resetPrice;

			Jalvinix.Common.Utils.RemoveAllChildren(currencyImage);
			Instantiate(Resources.Load(machine.resetCurrencyPrefab) as GameObject, currencyImage, false);
			currencyAmount.text = currencyButtonAmount.text = amount.ToString();
			// The currency name comes from a dictionary indexer, which throws if the machine's
			// reset currency has no entry.
			currencyName.text = CurrenciesDicticionary.dict[machine.resetCurrency];
		}
	}

	public override void ToggleVisibility() 
	{		
		// A visible popup is about to hide, so the tutorial arrow is hidden. A hidden one is
		// refreshed before it is shown, so it opens with current prices.
		if(IsVisible())
		{
			if(resetMachineTimerController != null)
			{
				resetMachineTimerController.ShowHideTutorialArrow(false);
			}
		}
		else
		{
			// Refresh
			this.RefreshResettingContents();
		}

		// Show
		base.ToggleVisibility();
	}

	public void ResetMachineForFree()
	{
		if(isReseting)
		{
			return;
		}

		isReseting = true;

		// The free reset is marked redeemed before the animation runs, so a second tap after the
		// guard clears cannot reuse it.
		Singleton<PlayerManager>.Instance.SetFreeResetRedeemed(true);

		if(resetMachineTimerController != null)
		{
			resetMachineTimerController.ShowHideTutorialArrow(false);
			// Clearing the flag in the finish callback also refreshes the view through the setter.
			resetMachineTimerController.ResetMachine(() => { //on finish reset tween
				isReseting = false;
			});
		} 
		else 
		{
			// With no timer controller, the reset runs at once through an entity flag and the
			// reset count, and the guard clears right away.
			var context = Entitas.Contexts.sharedInstance.game;
        	var e = context.CreateEntity();
        	e.IsResetContent(true);

			Singleton<PlayerManager>.Instance.AddMachineResets(true);

			isReseting = false;
		}

        // This toggle is expected to close the open popup once the reset has started.
        this.ToggleVisibility();
	}

	public void ChargeGemsAndResetTheMachine()
	{
		if(isReseting)
		{
			return;
		}

		if(machine == null) {
			machine = Machine.Create(DAO.SearchInsideCategoryByField("Areas", "Machine", "id", Singleton<PlayerManager>.Instance.GetCurrentMachine()));
		}

		// Too little currency opens the store and closes this popup without charging.
		if(!Singleton<PlayerManager>.Instance.HasEnoughCurrency(machine.resetCurrency, machine.resetPrice))
		{
			Util.OpenStore();
			this.ToggleVisibility();
			return;
		}

		isReseting = true;

		// Currency is charged before the reset animation, so it is spent even while the reset is
		// still running.
		Singleton<PlayerManager>.Instance.ChargeCurrency(machine.resetCurrency, machine.resetPrice);

		if(resetMachineTimerController != null)
		{
			resetMachineTimerController.ResetMachine(() => { //on finish reset tween
				isReseting = false;
			});
		} 
		else 
		{
			var context = Entitas.Contexts.sharedInstance.game;
        	var e = context.CreateEntity();
        	e.IsResetContent(true);

			Singleton<PlayerManager>.Instance.AddMachineResets(true);

			isReseting = false;
		}

        this.ToggleVisibility();
	}
}
