/*
 * Counts down to the next machine content reset and carries out the reset when time is up. After
 * startup, CalculateResetTime picks a reset interval from the ResetContentTime rows by the
 * machine's reset count. If that interval has already passed since the last reset, it resets at
 * once; otherwise it starts the TimerBehaviour countdown, whose zero event calls ResetMachine.
 * ResetMachine stops the timer, creates a reset-content entity, records the reset with
 * AddMachineResets, and shows a resetting message for 3.5 seconds with the reset buttons disabled
 * before setting up the next countdown. Each moving phase also toggles the no-more-content
 * animation and the tutorial arrow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class is in charge of updating the countdown for machine cleaning, it also manages 
/// the cleaning animation and the reset logic.
/// </summary>
public class ResetMachineTimerController : MonoBehaviour, IMovingPhaseListener
{
    [SerializeField]
    private TimerBehaviour timerBehaviour;

    [SerializeField]
    private Animator noMoreContentAnimator;

    [SerializeField]
    private Image tapMeIndicator;

    [SerializeField]
    private List<Button> resetButtons;

    [SerializeField]
    private RectTransform contentCanvas;

    [SerializeField]
    private GameObject tutorialObjectContainer, normalTextContainer, freeTextContainer;

    /// <summary>
    /// Seconds that the resetting message stays shown and the reset buttons stay disabled.
    /// </summary>
    private const float resetingMessageWaitingTime = 3.5f;

    /// <summary>
    /// True from ResetMachine until the message coroutine ends; while it is set, a moving phase
    /// only clears the indicator.
    /// </summary>
    private bool isResetting = false;

    /// <summary>
    /// Waits for initialization because reset counts, config data and the last reset time come from
    /// singletons filled during startup, and for the player entity, because a reset due at once
    /// needs the systems GameController builds with it to take the request.
    /// </summary>
    IEnumerator Start()
    {
        while (!Singleton<InitializationManager>.Instance.IsReady() || Contexts.sharedInstance.game.playerEntity == null)
        {
            yield return null;
        }

        CalculateResetTime();

        // register listeners for moving phase and evolution
        Contexts.sharedInstance.game.CreateEntity().AddMovingPhaseListener(this);
    }

    private void CalculateResetTime()
    {
        int resetsOfMachine = Singleton<PlayerManager>.Instance.GetCurrentMachineResets();
        // Stays -1 when no row's threshold is reached, and the countdown is then left unstarted.
        int timeToSet = -1;

        // The break means only leading rows count: the loop keeps the last row whose
        // amountOfResets is reached before the first row that is not. E.g. thresholds 0, 5, 10
        // with 7 resets take the seconds of the 5 row.
        foreach (JsonData resetContentData in DAO.GetAllFromCategoryName("Areas", "ResetContentTime"))
        {
            // Int32.Parse throws if the field is not an integer string, which aborts the whole
            // calculation.
            int resets = Int32.Parse(resetContentData["amountOfResets"].ToString());
            if (resetsOfMachine >= resets)
            {
                timeToSet = Int32.Parse(resetContentData["secondsForReset"].ToString());
            }
            else
            {
                break;
            }
        }

        if (timeToSet != -1)
        {
            if (Singleton<PlayerManager>.Instance.HasTimeOfLastReset())
            {
                DateTime lastResetTime = Singleton<PlayerManager>.Instance.GetTimeOfLastReset();

                // if the time is over then reset the content
                if (lastResetTime.AddSeconds(timeToSet) <= System.DateTime.Now)
                {
                    // Overdue. ResetMachine recalculates the countdown itself once the message
                    // ends, so nothing more happens here.
                    ResetMachine();
                    return;
                }

                var durationFromLastReset = System.DateTime.Now - lastResetTime;
                double durationFromLastResetInSeconds = durationFromLastReset.TotalSeconds;

                // Now plus the seconds still left, which comes to lastResetTime plus timeToSet.
                // E.g. a 600 s interval with 200 s elapsed finishes 400 s from now.
                DateTime timeToFinishNextReset = System.DateTime.Now.AddSeconds(timeToSet - durationFromLastResetInSeconds);
                timerBehaviour.StartCountdown(timeToFinishNextReset);
            }
            else
            {
                // With no last reset recorded, the countdown runs a full interval from now.
                DateTime timeToFinishNextReset = System.DateTime.Now.AddSeconds(timeToSet);
                timerBehaviour.StartCountdown(timeToFinishNextReset);
            }

            // Removing before adding keeps a single subscription, because this method runs again
            // after every reset.
            timerBehaviour.OnTimerReachedZero -= _ResetMachine;
            timerBehaviour.OnTimerReachedZero += _ResetMachine;
        }
    }

    private IEnumerator ShowResetingMessage(Action onFinish)
    {
        timerBehaviour.SetTimerText(Singleton<LocalizationManager>.Instance.GetLocalizationText("main_scene_reset_machine_resetting_message"));
        // The buttons cannot be used while the message is shown.
        resetButtons.ForEach(button => button.enabled = false);

        yield return new WaitForSeconds(resetingMessageWaitingTime);

        resetButtons.ForEach(button => button.enabled = true);
        // The callback passed in by ResetMachine runs the caller's action and then
        // CalculateResetTime, which starts the next countdown.
        onFinish?.Invoke();

        // Cleared only after the next countdown has been set up.
        isResetting = false;
    }

    private void _ResetMachine()
    {
        ResetMachine();
    }

    public void ResetMachine(Action executeOnFinish = null)
    {
        // Set first, so a moving phase during the message skips the content check.
        isResetting = true;
        ResetIndicator();

        // Stops the running countdown coroutine so it cannot raise OnTimerReachedZero again during
        // the reset.
        timerBehaviour.StopTimer();

        // An entity flagged with IsResetContent is the reset request; this component does not
        // clear any content itself.
        Contexts.sharedInstance.game.CreateEntity().IsResetContent(true);
        Singleton<PlayerManager>.Instance.AddMachineResets(true);

        StartCoroutine(ShowResetingMessage(() =>
        {
            executeOnFinish?.Invoke();
            CalculateResetTime();
        }));
    }

    public void MovingPhase()
    {
        CheckIfTheresMoreContent();
    }

    private void CheckIfTheresMoreContent()
    {
        if (isResetting)
        {
            ResetIndicator();
            return;
        }

        List<ItemData> items = ItemsHelper.GetItems();
        // Switched off first, so the animation runs only when this check finds no items.
        noMoreContentAnimator.enabled = false;

        // A null or empty item list plays the animation and calls IncreaseDailyTaskWithType for
        // CLEAR_MACHINE with 1, again on every moving phase that finds it empty.
        if (items == null || items.Count < 1)
        {
            noMoreContentAnimator.enabled = true;

            Singleton<PlayerManager>.Instance.IncreaseDailyTaskWithType("CLEAR_MACHINE", 1);
        }

        bool isResetTutorialDue = Singleton<PlayerManager>.Instance.IsTutorialReadyForMachineCleaned();
        // With exactly one item left, the before-cleaning line is spoken through
        // Util.ClawbertSpeak.
        if (items != null && items.Count == 1)
        {
            Util.ClawbertSpeak(Singleton<LocalizationManager>.Instance.GetLocalizationText("tutorial_reset_machine_before_cleaning_content"), 11f);
        }


        ShowHideTutorialArrow(isResetTutorialDue);
    }

    public void ShowHideTutorialArrow(bool show)
    {
        // Only the two text containers are optional here; the tutorial container is used without a
        // check.
        if (freeTextContainer != null)
        {
            freeTextContainer.SetActive(show);
        }

        if (normalTextContainer != null)
        {
            normalTextContainer.SetActive(!show);
        }

        if (show)
        {
            // Starts at zero scale so the arrow pops in. Hiding shrinks it first and deactivates
            // it only after that tween completes.
            tutorialObjectContainer.transform.localScale = Vector3.zero;
            tutorialObjectContainer.SetActive(true);
            tutorialObjectContainer.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
        }
        else
        {
            tutorialObjectContainer.transform.DOScale(Vector3.zero, 0.3f).SetEase(Ease.InBack).OnComplete(() => { tutorialObjectContainer.SetActive(false); });
        }
    }

    private void ResetIndicator()
    {
        // Setting only alpha to zero hides the indicator and keeps its colour.
        if (tapMeIndicator)
        {
            Color c = tapMeIndicator.color;
            c.a = 0;
            tapMeIndicator.color = c;
        }

        noMoreContentAnimator.enabled = false;
        // Brings the content canvas back to zero rotation over 0.1 s.
        contentCanvas.DORotate(Vector3.zero, 0.1f);
    }
}
