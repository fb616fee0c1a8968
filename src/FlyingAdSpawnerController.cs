/*
 * Schedules an ad button that flies between randomly chosen spawn points on opposite sides of the
 * screen. After initialization it reads three integer delays from the Config parameters. It
 * schedules only once the tutorial is done and both the connection and the ad manager are ready.
 * The delay is first_ad_spawn_seconds while no ad has been spawned, otherwise a random value in
 * the min/max range. WaitToShowAdButton waits out that delay and then for an ad, spawns the button
 * and starts a watcher. ResetWatchAdButton destroys the button and schedules the next one, and it
 * is reached when the flight ends, the ad is watched, or ads become ready again after going away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

public class FlyingAdSpawnerController : MonoBehaviour
{
    public List<GameObject> leftSpawnPoints;
    public List<GameObject> rightSpawnPoints;

    public GameObject adButtonPrefab;

    private const string firstAdSecondsKey = "first_ad_spawn_seconds";
    private const string adSpawnMinSecondsKey = "ad_spawn_seconds_min";
    private const string adSpawnMaxSecondsKey = "ad_spawn_seconds_max";

    private const float flyingDuration = 15f;

    private int first_ad_spawn_seconds;
    private int ad_spawn_seconds_min;
    private int ad_spawn_seconds_max;
    /// <summary>
    /// -1 means no delay has been chosen yet. WaitToShowAdButton exits at once for a negative
    /// delay.
    /// </summary>
    private int secondsToSpawn = -1;

    /// <summary>
    /// Handle of the CheckIfWeHaveAds watcher, kept so that a reschedule can stop it.
    /// </summary>
    private Coroutine checkIfWeHaveAds;

    private GameObject buttonInstance;

    IEnumerator Start()
    {
        while (!Singleton<InitializationManager>.Instance.IsReady())
            yield return null;

        // int.Parse throws if a config value is not an integer, which ends this coroutine before
        // anything is scheduled.
        ad_spawn_seconds_min = int.Parse(Config.Create(DAO.SearchInsideCategoryByField("Parameters", "Config", "key", adSpawnMinSecondsKey)).value);
        ad_spawn_seconds_max = int.Parse(Config.Create(DAO.SearchInsideCategoryByField("Parameters", "Config", "key", adSpawnMaxSecondsKey)).value);
        first_ad_spawn_seconds = int.Parse(Config.Create(DAO.SearchInsideCategoryByField("Parameters", "Config", "key", firstAdSecondsKey)).value);

        if (!Singleton<PlayerManager>.Instance.IsTutorialDone())
        {
            // Before the tutorial ends, scheduling waits for the OnTutorialDone event. OnDestroy
            // removes this handler.
            Singleton<PlayerManager>.Instance.OnTutorialDone += UpdateWaitingTimeForNewAd;
        }
        else
        {
            while (!Singleton<InitializationManager>.Instance.IsConnectionReady() || !Singleton<AdManager>.Instance.IsReady())
                yield return new WaitForSeconds(1f);

            UpdateWaitingTimeForNewAd();
        }
    }

    private void UpdateWaitingTimeForNewAd()
    {
        // If any condition is unmet, the method returns without starting a new wait.
        if (!Singleton<PlayerManager>.Instance.IsTutorialDone() || !Singleton<InitializationManager>.Instance.IsConnectionReady() || !Singleton<AdManager>.Instance.IsReady())
            return;

        if (Singleton<PlayerManager>.Instance.GetSpawnedAdsAmount() == 0)
        {
            secondsToSpawn = first_ad_spawn_seconds;
        }
        else
        {
            int min = ad_spawn_seconds_min;
            int max = ad_spawn_seconds_max;

            // Range with int arguments excludes max, so min 30 and max 60 gives 30 to 59 seconds.
            secondsToSpawn = UnityEngine.Random.Range(min, max);
        }

        // The current button is cleared and the watcher is stopped before the next wait starts.
        Destroy(buttonInstance);

        if (checkIfWeHaveAds != null)
            StopCoroutine(checkIfWeHaveAds);

        checkIfWeHaveAds = null;
        StartCoroutine(WaitToShowAdButton(secondsToSpawn));
    }

    /// <summary>
    /// Removes the button as soon as the ad manager reports no ad ready, then reschedules once an ad
    /// is ready again.
    /// </summary>
    IEnumerator CheckIfWeHaveAds()
    {
        while (Singleton<AdManager>.Instance.IsReady())
        {
            yield return new WaitForSeconds(1.0f);
        }

        Destroy(buttonInstance);
        while (!Singleton<AdManager>.Instance.IsReady())
        {
            yield return new WaitForSeconds(1.0f);
        }

        ResetWatchAdButton();
    }

    IEnumerator WaitToShowAdButton(float seconds)
    {
        // A negative delay means nothing was scheduled.
        if (seconds < 0)
            yield break;

        yield return new WaitForSeconds(seconds);

        //At this point Ad can expire or be just not available either way we need to check if we can display an ad
        while (!Singleton<AdManager>.Instance.IsReady())
        {
            yield return new WaitForSeconds(1.0f);
        }

        //When is time to show, add 1 more to counter and update next ad on next seconds
        Singleton<PlayerManager>.Instance.AddSpawnedAdsAmount();

        // From the moment the button spawns, the watcher removes it if the ad manager stops
        // reporting ready.
        checkIfWeHaveAds = StartCoroutine(CheckIfWeHaveAds());

        //Raw hack to decide from where to spawn
        var startFromLeft = seconds % 2 == 0;

        GameObject spawnPoint;
        GameObject finalTargetPoint;
        if (startFromLeft)
        {
            // Range(0, Count) can return any index. An empty list makes the indexing throw.
            spawnPoint = leftSpawnPoints[UnityEngine.Random.Range(0, leftSpawnPoints.Count)];
            finalTargetPoint = rightSpawnPoints[UnityEngine.Random.Range(0, rightSpawnPoints.Count)];
        }
        else
        {
            spawnPoint = rightSpawnPoints[UnityEngine.Random.Range(0, rightSpawnPoints.Count)];
            finalTargetPoint = leftSpawnPoints[UnityEngine.Random.Range(0, leftSpawnPoints.Count)];
        }

        // With worldPositionStays false, the prefab's local offset is kept relative to the spawn
        // point.
        buttonInstance = Instantiate(adButtonPrefab, spawnPoint.transform, false);
        // DOMove heads to the target's world position at constant speed over flyingDuration (15
        // s). Finishing the flight triggers the next schedule.
        buttonInstance.transform.DOMove(finalTargetPoint.transform.position, flyingDuration)
            .SetEase(Ease.Linear)
            .OnComplete(
                                delegate
                                {
                                    ResetWatchAdButton();
                                });

        WatchAdBehaviour wab = buttonInstance.GetComponent<WatchAdBehaviour>();
        if (wab != null)
        {
            // Watching the ad through the button reschedules at once instead of waiting for the
            // flight to end.
            wab.onWatchAdImmediate = () => ResetWatchAdButton();
        }
    }

    private void ResetWatchAdButton()
    {
        if (buttonInstance != null)
            Destroy(buttonInstance);

        UpdateWaitingTimeForNewAd();
    }

    void OnDestroy()
    {
        // Unsubscribing is skipped when no PlayerManager instance exists.
        if (Singleton<PlayerManager>.Instance != null)
            Singleton<PlayerManager>.Instance.OnTutorialDone -= UpdateWaitingTimeForNewAd;
    }
}
