/*
 * Shows the toys-with-prizes indicator when the countdown to the next free coins ends. After
 * initialization it takes the TimerBehaviour on the same object and subscribes once to its zero
 * event. It then starts the countdown unless the next free-coins time is DateTime.MinValue or
 * MaxValue. HideIndicator hides the indicator again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ToyCoinsPrizeNotificationController : MonoBehaviour
{
    [SerializeField]
    private GameObject ToysWithPrizes;

    private TimerBehaviour tb;
    IEnumerator Start()
    {
        while(!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }

        tb = gameObject.GetComponent<TimerBehaviour>();
        Init();
    }

    public void Init()
    {
        if(tb != null)
        {
            tb.OnTimerReachedZero -= TimerFinished;
            tb.OnTimerReachedZero += TimerFinished;
            
            var nextFreeCoinsTime = Singleton<PlayerManager>.Instance.GetNextTimerWihtFreeCoins();

            if (nextFreeCoinsTime != System.DateTime.MaxValue && nextFreeCoinsTime != System.DateTime.MinValue)
            {
                 tb.StartCountdown(nextFreeCoinsTime);
            }
        }
    }

    public void HideIndicator()
    {
        ToysWithPrizes.SetActive(false);
    }

    void TimerFinished()
    {
        ToysWithPrizes.SetActive(true);
    }
}
