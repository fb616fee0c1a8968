/*
 * Drives the world-select screen. The left and right buttons step through the machine list, and
 * each new selection animates the machine name on the paper, updates the toy progress bar and
 * switches the world background. currentSelectedMachineIndex tracks the list position and starts
 * at -1, so the first selection after initialization places the islands without animation.
 * GoToSelectedWorld either opens the locked-world popup, or saves the player, switches the current
 * machine and reloads the main scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

public class WorldSelectMachineController : MonoBehaviour
{
    [SerializeField]
    private Text machineNameText;

    [SerializeField]
    private GameObject paperCanvas;

    [Header("Toys collected")]
    [SerializeField]
    private GameObject toysCollectedGO;

    [SerializeField]
    private Slider toysCollectedSlider;

    [SerializeField]
    private Text toysCollectedAmountText;

    [Header("Toys required")]
    [SerializeField]
    private GameObject toysRequiredGO;

    [SerializeField]
    private Slider toysRequiredSlider;

    [SerializeField]
    private Text toysRequiredAmountText;

    [SerializeField]
    private WorldsContainerController worldsContainerController;

    [SerializeField]
    private WorldBackgroundsController worldBackgroundsController;

    /// <summary>
    /// Id of the machine on screen; SelectMachine ignores a request for this same id.
    /// </summary>
    private string currentSelectedMachineId;
    /// <summary>
    /// -1 until the first SelectMachine, which is how that call knows it is the first screen.
    /// </summary>
    private int currentSelectedMachineIndex = -1;

    // The paper's Y scale before any name animation, which squashes it to zero and returns it here.
    private float originalHeight;

    IEnumerator Start()
    {
        while(!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }

        originalHeight = paperCanvas.transform.localScale.y;
        SelectMachine(Singleton<PlayerManager>.Instance.GetCurrentMachine());
    }

    public void OnLeftButtonPressed()
    {
        // The island moves before the bounds check. E.g. at index 0, pressing left calls
        // SelectIsland(-1, RIGHT), then the index is clamped back to 0 and no machine is selected.
        worldsContainerController.SelectIsland(--currentSelectedMachineIndex, IslandMovementDirection.RIGHT);

        if (currentSelectedMachineIndex < 0)
        {
            currentSelectedMachineIndex = 0;
            return;
        }

        Machine machineToSelectOnLeft = Singleton<MachineManager>.Instance.GetAllMachines()[currentSelectedMachineIndex];
        SelectMachine(machineToSelectOnLeft.id);
    }

    public void OnRightButtonPressed()
    {
        // Same order on the right: past the last machine, SelectIsland receives Count, then the
        // index is clamped to Count - 1.
        worldsContainerController.SelectIsland(++currentSelectedMachineIndex, IslandMovementDirection.LEFT);

        if (currentSelectedMachineIndex >= Singleton<MachineManager>.Instance.GetAllMachines().Count)
        {
            currentSelectedMachineIndex = Singleton<MachineManager>.Instance.GetAllMachines().Count - 1;
            return;
        }

        Machine machineToSelectOnRight = Singleton<MachineManager>.Instance.GetAllMachines()[currentSelectedMachineIndex];
        SelectMachine(machineToSelectOnRight.id);
    }

    public void GoToSelectedWorld()
    {
        // A locked machine only opens the locked popup with its id; nothing is saved or loaded.
        if (!Singleton<MachineManager>.Instance.IsMachinePlayable(currentSelectedMachineId))
        {
            var popup = Singleton<PopupManager>.Instance.GetPopup("PopupWorldLocked");
            popup.GetComponent<PopupWorldLockedController>().Init(currentSelectedMachineId);

            return;
        }

        // Saved first, so that this machine's items are kept under its own id.
        Singleton<PlayerManager>.Instance.SavePlayer();
        Singleton<PlayerManager>.Instance.SetCurrentMachine(currentSelectedMachineId);
        LoadingSceneManager.LoadSceneAndClean("MainScene");
    }

    private void SelectMachine(string selectedMachineId)
    {
        // Reselecting the machine on screen does nothing, including no paper or background
        // animation.
        if (selectedMachineId == currentSelectedMachineId)
        {
            return;
        }

        // if it's the first machine we're opening then we should add a special animation
        bool firstMachineScreen = currentSelectedMachineIndex == -1;

        currentSelectedMachineId = selectedMachineId;
        // Taken from the machine list, so the arrow buttons continue from the machine chosen here.
        currentSelectedMachineIndex = Singleton<MachineManager>.Instance.GetMachineListIndex(currentSelectedMachineId);

        if (firstMachineScreen)
        {
            // Only the first selection jumps the islands here; later selections come from the
            // button handlers, which have already moved them.
            worldsContainerController.SelectIslandWithoutAnimation(currentSelectedMachineIndex);
        }

        ChangeMachineNameInPaper(selectedMachineId);
        SetMachineToyProgress(selectedMachineId);
        worldBackgroundsController.SelectMachineBackground(selectedMachineId);
    }

    private void ChangeMachineNameInPaper(string machineId)
    {
        // The paper squashes to zero height, the name is swapped while it is hidden, then it grows
        // back to originalHeight, each half taking 0.15 s.
        Sequence mySequence = DOTween.Sequence();
        mySequence.SetLoops(1);

        // region text animation
        mySequence.Append(
            paperCanvas.transform.DOScaleY(0, 0.15f)
            .SetEase(Ease.InOutBounce)
            .OnComplete(() =>
            {
                // set the corresponding name based on the clicked machine index
                Machine machine = Singleton<MachineManager>.Instance.GetMachine(machineId);
                machineNameText.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(machine.machineName);
            })
        );

        // enlarge back
        mySequence.Append(
            paperCanvas.transform.DOScaleY(originalHeight, 0.15f)
            .SetEase(Ease.InOutBounce)
        );

        mySequence.Play();
    }

    /// <summary>
    /// Set a UI elemet to show:
    /// Required toy progress for locked machines
    /// or toy collection progress for unlocked machines
    /// </summary>
    /// <param name="machineId"></param>
    private void SetMachineToyProgress(string machineId)
    {
        // Playability decides which of the two bars is shown; the other one is hidden.
        bool isMachineUnlocked = Singleton<MachineManager>.Instance.IsMachinePlayable(machineId);
        toysCollectedGO.SetActive(isMachineUnlocked);
        toysRequiredGO.SetActive(!isMachineUnlocked);

        if (isMachineUnlocked)
        {
            int toysInThisMachineCount = Singleton<ToyManager>.Instance.GetAllToys(machineId).Count;
            int ownedToysCount = Singleton<ToyManager>.Instance.GetOwnedToysByMachineCount(machineId);

            toysCollectedAmountText.text = string.Format("{0}/{1}", ownedToysCount, toysInThisMachineCount);
            // Owned over total toys in this machine. E.g. 3 owned of 12 shows 3/12 and fills 0.25.
            SetToyBarFilling(toysCollectedSlider, ownedToysCount / (float)toysInThisMachineCount);
        }
        else
        {
            Machine machine = Singleton<MachineManager>.Instance.GetMachine(machineId);
            int toysNeededToUnlockNextMachine = machine.toysToUnlockAmount;
            // A locked machine counts toys owned in the machine named by toysToUnlockMachineId
            // against toysToUnlockAmount. E.g. 5 of 20 shows 5/20 and fills 0.25.
            int ownedToysCount = Singleton<ToyManager>.Instance.GetOwnedToysByMachineCount(machine.toysToUnlockMachineId);

            toysRequiredAmountText.text = string.Format("{0}/{1}", ownedToysCount, toysNeededToUnlockNextMachine);
            SetToyBarFilling(toysRequiredSlider, ownedToysCount / (float)toysNeededToUnlockNextMachine);
        }
    }

    public void SetToyBarFilling(Slider slider, float fillingPercentage)
    {
        if (slider != null)
        {
            // Clamp01 keeps the bar within 0 to 1. E.g. 25 owned of 20 fills 1 while the text
            // still reads 25/20.
            slider.DOValue(Mathf.Clamp01(fillingPercentage), 0.35f).SetEase(Ease.OutElastic);
        }
    }
}
