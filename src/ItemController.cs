/*
 * Drives one egg slot item: it shows the egg's asset, tracks hatching through an EggInstance and a
 * TimerBehaviour countdown, and turns taps into starting, speeding up or opening the egg. Init
 * builds a fresh instance, or one that finishes at a given time. It also subscribes to the egg's
 * open event, the timer's zero event and coin changes. InitWithLivingInstance instead resumes an
 * existing countdown and turns taps off. When the timer reaches zero the item switches to its
 * ready look, and opening goes through the slot controller's CollectEgg. OnDestroy removes the
 * handlers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ItemController : MonoBehaviour
{
    [SerializeField]
    public TimerBehaviour timerBehaviour;
    [SerializeField]
    private bool startHatchImmediately;
    [SerializeField]
    private GameObject ReadyToOpenGO, CountDownGO, eggHolder, speedUpGO;
    [HideInInspector]
    public SlotButtonController sbc;

    private Egg eggDefinition;
    private EggTime eggTimeDefinition;
    public EggInstance eggInstance;
    private GameObject eggImageGo;

    /// <summary>
    /// Set by ForceReadyToOpenEgg so that OnOpenEgg counts a speed-up daily task and reports a
    /// forced opening to analytics. OnOpenEgg then clears it.
    /// </summary>
    private bool forcedOpening = false;

    /// <summary>
    /// InitWithLivingInstance clears this, after which OnItemTap ignores every tap.
    /// </summary>
    private bool interactive = true;

    void Awake()
    {
        if (timerBehaviour == null)
        {
            timerBehaviour = gameObject.GetComponent<TimerBehaviour>();
        }
    }

    public void InitWithLivingInstance(EggInstance eggInstance, EggTime eggTimeDefinition, SlotButtonController sbc = null)
    {
        this.sbc = sbc;
        this.eggInstance = eggInstance;

        this.eggDefinition = eggInstance.eggDefinition;
        this.eggTimeDefinition = eggTimeDefinition;

        eggImageGo = InstantiateAsset(eggDefinition.assetPath, eggHolder.transform);
        if (timerBehaviour != null)
            this.timerBehaviour.StartCountdown(this.eggInstance.eggData.whenShouldItFinish, this.eggTimeDefinition.time);

        interactive = false;
    }

    public GameObject InstantiateAsset(string assetPath, Transform parent)
    {
        // If the path loads nothing, the cast yields null and Instantiate throws.
        return Instantiate(Resources.Load(assetPath) as GameObject, parent, false);
    }

    public void Init(Egg eggDefinition, EggTime eggTimeDefinition, DateTime time, SlotButtonController sbc = null)
    {
        this.sbc = sbc;
        this.eggDefinition = eggDefinition;
        this.eggTimeDefinition = eggTimeDefinition;
        this.eggInstance = new EggInstance(eggDefinition, eggTimeDefinition);
        // DateTime.MinValue means no finish time. Any other value builds egg data with that finish
        // time and replaces the instance just created.
        if ( time != DateTime.MinValue)
        {
            EggData ed = new EggData(eggDefinition.id);
            ed.whenShouldItFinish = time;

            this.eggInstance = new EggInstance(eggDefinition, eggTimeDefinition, ed);
        }

        eggImageGo = InstantiateAsset(eggDefinition.assetPath, eggHolder.transform);
        // StartOpening reads sbc.slotIndex, so this path needs a slot controller.
        if (startHatchImmediately)
            StartOpening();

        if (timerBehaviour != null)
        {
            timerBehaviour.SetTimerText(Util.FormatTime(eggTimeDefinition.time));
            timerBehaviour.SetTimerFilling(1);
        }

        eggInstance.OnOpenEgg -= OnOpenEgg;
        eggInstance.OnOpenEgg += OnOpenEgg;

        // Each remove-then-add pair keeps repeated Init calls from stacking handlers on the same
        // timer or PlayerManager.
        timerBehaviour.OnTimerReachedZero -= OnReadyToOpenEgg;
        timerBehaviour.OnTimerReachedZero += OnReadyToOpenEgg;

        Singleton<PlayerManager>.Instance.OnChangeCoins -= CheckIfEnoughCoinsToSpeedUp;
        Singleton<PlayerManager>.Instance.OnChangeCoins += CheckIfEnoughCoinsToSpeedUp;

        CheckIfEnoughCoinsToSpeedUp(Singleton<PlayerManager>.Instance.GetCoins());

        // Called directly so that an egg which is already READY_TO_OPEN shows its ready state at
        // once.
        OnReadyToOpenEgg();
    }


    /// <summary>
    /// The checks run in order: tutorial lock, interactivity, OPENING, READY_TO_OPEN, and anything
    /// else starts hatching. For example, at tutorial step 2 a tap on an OPENING egg is ignored.
    /// </summary>
    public void OnItemTap()
    {
        //If we are on the first 3 steps of the tutorial, you can not open an egg
        if (Singleton<PlayerManager>.Instance.GetTutorialStep() <= 3 && eggInstance.eggStatus != EggStatus.READY_TO_OPEN)
            return;

        //If we can not interact then we can not do any activation
        if (!interactive)
            return;

        //If it is not ready to open, show speed-up popup
        if (eggInstance.eggStatus == EggStatus.OPENING)
        {
            GameObject speedUpEggHatchingPopup = Singleton<PopupManager>.Instance.GetPopup("PopupSpeedUpEggHatching");

            if (speedUpEggHatchingPopup != null)
            {
                speedUpEggHatchingPopup.GetComponent<PopupSpeedUpEggHatchingController>().Show(this);
            }

            // For tutorial reasons
            if (Singleton<PlayerManager>.Instance.GetTutorialStep() == 5)
                Singleton<AnalyticsManager>.Instance.TutorialSteps("TUTORIAL_SECOND_EGG_TAP");

            return;
        }

        //What if it's done?
        if (eggInstance.eggStatus == EggStatus.READY_TO_OPEN)
        {
            OnOpenEgg();
            return;
        }

        StartOpening();
    }

    public void StartOpening()
    {
        eggInstance.StartOpening();
        // The finish time is stored in the player data under this slot's index.
        Singleton<PlayerManager>.Instance.SetTimerForEggAtIndex(sbc.slotIndex, eggInstance.eggData.whenShouldItFinish, true);

        if (timerBehaviour != null)
            timerBehaviour.StartCountdown(eggInstance.eggData.whenShouldItFinish, eggTimeDefinition.time);
    }

    public void OnOpenEgg()
    {
        // Without a slot controller nothing is collected, and forcedOpening stays set.
        if (sbc == null)
            return;

        StopAllCoroutines();
        sbc.CollectEgg();

        // In the case the player speeded up the hatching of the egg do not update it twice
        if (forcedOpening)
            Singleton<PlayerManager>.Instance.IncreaseDailyTaskWithType("SPEEDUP_EGG");

        Singleton<AnalyticsManager>.Instance.EggOpened(forcedOpening);
        forcedOpening = false;
    }

    public void ForceReadyToOpenEgg()
    {
        if (eggInstance == null)
            return;

        if (speedUpGO != null)
            speedUpGO.SetActive(false);

        StopAllCoroutines();

        // The finish time is pulled to now and the status set to READY_TO_OPEN, so the egg opens
        // as if its timer had run out.
        eggInstance.eggData.whenShouldItFinish = DateTime.Now;
        eggInstance.eggStatus = EggStatus.READY_TO_OPEN;

        forcedOpening = true;
        OnOpenEgg();
    }

    private void OnReadyToOpenEgg()
    {
        // Only a ready egg changes the display. The timer event fires this, and Init also calls it
        // directly.
        if (eggInstance.eggStatus == EggStatus.READY_TO_OPEN)
        {
            if (speedUpGO != null)
                speedUpGO.SetActive(false);

            // In the step 2 of the tutorial, clawberth tells us to be here if the egg is done
            if (Singleton<PlayerManager>.Instance.GetTutorialStep() == 2)
                Util.ClawbertSpeak(Singleton<LocalizationManager>.Instance.GetLocalizationText("tutorial_clawbert_now_we_open"), 6);

            CountDownGO.SetActive(false);
            ReadyToOpenGO.SetActive(true);

            Animator animator = eggImageGo.GetComponent<Animator>();
            if (animator != null)
                animator.Play("EggReadyToOpenAnimation");

            if (Singleton<AudioManager>.Instance != null)
            {
                Singleton<AudioManager>.Instance.PlaySfx("EggTimerDone");
            }
        }
    }

    /// <summary>
    /// Shows the speed-up button only when the tutorial is done, the egg is OPENING, and the player
    /// holds the coin cost for the time left. newAmount is not used.
    /// </summary>
    private void CheckIfEnoughCoinsToSpeedUp(int newAmount)
    {
        if (!Singleton<PlayerManager>.Instance.IsTutorialDone())
            return;

        float percentageTimeLeft = Singleton<PlayerManager>.Instance.PercentageTimeLeft(sbc.slotIndex, eggInstance.eggTimeDefinition.time);
        // A result of -1 from PercentageTimeLeft leaves the button as it was.
        if (percentageTimeLeft == -1)
            return;

        // The cost depends on the number of collected toys, the egg's rarity and the fraction of
        // time left.
        int cost = EggTime.GetCoinCost(Singleton<PlayerManager>.Instance.GetcollectedToys().Count, eggInstance.eggDefinition.rarity, percentageTimeLeft);

        bool visible = Singleton<PlayerManager>.Instance.IsTutorialDone() && eggInstance.eggStatus == EggStatus.OPENING && Singleton<PlayerManager>.Instance.HasEnoughCurrency("COIN", cost);

        if (speedUpGO != null)
            speedUpGO.SetActive(visible);
    }

    void OnDestroy()
    {
        if (eggInstance != null)
            eggInstance.OnOpenEgg -= OnOpenEgg;

        if (timerBehaviour != null)
            timerBehaviour.OnTimerReachedZero -= OnReadyToOpenEgg;

        if (Singleton<PlayerManager>.Instance != null)
            Singleton<PlayerManager>.Instance.OnChangeCoins -= CheckIfEnoughCoinsToSpeedUp;
    }
}
