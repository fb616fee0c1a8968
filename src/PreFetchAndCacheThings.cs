/*
 * Prefetches base game data on start, then prefetches ContentData again later through
 * PrefetchThingsAfterAllLoadedThings. ready is toggled around that step.
 */
using Jalvinix.Common;
using UnityEngine;

public class PreFetchAndCacheThings : Singleton<PreFetchAndCacheThings>
{
    private bool ready = false;

    public bool IsReady()
    {
        return ready;
    }


    void Start()
    {
        EggTime.Prefetch();
        Reward.Prefetch();
        Task.Prefetch();
        EggContent.Prefetch();
        Egg.Prefetch();


        ready = true;
    }

    public void PrefetchThingsAfterAllLoadedThings()
    {
        // Prefetching is synchronous, so pollers only ever see ready true after this returns.
        ready = false;
        ContentData.Prefetch();
        ready = true;
    }
}
