/*
 * On start, shows exactly one of two containers, depending on whether GooglePlayManager reports
 * Google Play services as available.
 */
using UnityEngine;

public class GooglePlayServicesGameObjectToggle : MonoBehaviour
{
    [SerializeField]
    private GameObject availableContainer;

    [SerializeField]
    private GameObject unavailableContainer;

    void Start()
    {
        this.availableContainer.SetActive(GooglePlayManager.IsAvailable());
        this.unavailableContainer.SetActive(!GooglePlayManager.IsAvailable());
    }
}
