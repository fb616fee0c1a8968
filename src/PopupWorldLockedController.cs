/*
 * Fills and opens the notice for a machine that is still locked, naming the machine that must be
 * played first and how many toys are needed.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class PopupWorldLockedController : PopupBaseController {

	[SerializeField] private Text description;

	Machine machine;

	public void Init(string selectedMachineId) {
		machine = Singleton<MachineManager>.Instance.GetMachine(selectedMachineId);

		Machine previousMachine = Singleton<MachineManager>.Instance.GetMachine(machine.toysToUnlockMachineId);
		int amount = machine.toysToUnlockAmount;

		// Arguments {0} and {3} are both the locked machine's name, {1} the toy count and {2} the
		// earlier machine's name.
		description.text = string.Format(Singleton<LocalizationManager>.Instance.GetLocalizationText("popup_world_locked_description"), 
			Singleton<LocalizationManager>.Instance.GetLocalizationText(machine.machineName),
			amount,
			Singleton<LocalizationManager>.Instance.GetLocalizationText(previousMachine.machineName),
			Singleton<LocalizationManager>.Instance.GetLocalizationText(machine.machineName));

		ShowPopup();
	}
}
