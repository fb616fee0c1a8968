using System;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// This class is in charge of animating a countdown, it has an event that will invoke a
/// callback when the countdown runs out.
/// </summary>
public class TimerBehaviour : MonoBehaviour
{
    public delegate void TimerReachedZeroHandler();
    public event TimerReachedZeroHandler OnTimerReachedZero;

    public Text countdownText;

    public Slider timerFillingSlider;

    private float totalTime;
    /// <summary>
    /// MinValue makes the remaining time zero, so a countdown started without a real end time
    /// finishes immediately.
    /// </summary>
    private DateTime whenShouldItFinish = System.DateTime.MinValue;

    /// <summary>
    /// Get a nice formatting for the timer accoring to it's remaining time.
    /// </summary>
    private System.TimeSpan remainingTimeSpan
    {
        get
        {
            if (System.DateTime.Now >= whenShouldItFinish)
            {
                return System.TimeSpan.Zero;
            }
            else
            {
                return whenShouldItFinish - System.DateTime.Now;
            }
        }
    }

    public void StartCountdown(System.DateTime whenShouldItFinish)
    {
        // Uses a total time of 1.
        StartCountdown(whenShouldItFinish, 1);    
    }

    /// <summary>
    /// totalTime is the denominator of the slider fill. E.g. 30 s remaining of 60 gives 0.5. A
    /// countdown still running is stopped first, so only the new one raises OnTimerReachedZero.
    /// </summary>
    public void StartCountdown(System.DateTime whenShouldItFinish, float totalTime)
    {
        this.whenShouldItFinish = whenShouldItFinish;
        this.totalTime = totalTime;

        StopTimer();
        StartCoroutine(ManageCountdown());
    }

    public void StopTimer()
    {
        // Stops every coroutine on this component, including the countdown. OnTimerReachedZero is
        // not raised.
        StopAllCoroutines();
    }

    public void SetTimerText(string initialText)
    {
        if(countdownText != null)
        {
            countdownText.text = initialText;
        }
    }

    public void SetTimerFilling(float fillingPercentage)
    {
        if (timerFillingSlider != null)
        {
            timerFillingSlider.DOValue(Mathf.Clamp01(fillingPercentage), 0.15f).SetEase(Ease.OutElastic);
        }
    }

    IEnumerator ManageCountdown()
    {
        while (remainingTimeSpan > System.TimeSpan.Zero)
        {
            if (totalTime > 0)
            {
                // Remaining seconds are rounded before dividing, so the fill moves in whole-second
                // steps.
                float fillingPercentage = Mathf.Round((float)remainingTimeSpan.TotalSeconds) / totalTime;
                SetTimerFilling(fillingPercentage);
            }

            SetTimerText(Util.FormatTime(remainingTimeSpan));
            // The text and fill refresh four times a second.
            yield return new WaitForSeconds(0.25f);
        }

        // Raised only when the countdown runs out on its own, not after StopTimer.
        if (OnTimerReachedZero != null) OnTimerReachedZero();
    }
}
