/*
 * Waits for initialization, then hands its serialized Grid transform to NotifyIndicatorManager as
 * the parent for indicator icons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NotifyIndicatorController : MonoBehaviour
{
    [SerializeField]
    private Transform Grid;

    private IEnumerator Start()
    {
        while (!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }
        Singleton<NotifyIndicatorManager>.Instance.Init(Grid);
    }
}
