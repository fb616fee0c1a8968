/*
 * Once initialization is ready, if the tutorial is not done, it logs the tutorial start, opens the
 * tutorial popup, and hides HiddenThings and the non-tutorial slots. When PlayerManager raises
 * OnTutorialDone, those objects and slots are shown again and the machine timer is reset through
 * rmtc.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialController : MonoBehaviour
{
    private GameObject TutorialPopup;
    private PopupTutorialController ptc;

    [SerializeField]
    private ResetMachineTimerController rmtc;


    [SerializeField]
    private List<GameObject> HiddenThings = new List<GameObject>();

    IEnumerator Start()
    {
        while (!Singleton<InitializationManager>.Instance.IsReady())
            yield return null;

        TutorialPopup = Singleton<PopupManager>.Instance.GetPopup("PopupTutorial");
        ptc = TutorialPopup.GetComponent<PopupTutorialController>();
        if (!Singleton<PlayerManager>.Instance.IsTutorialDone())
        {
            Singleton<AnalyticsManager>.Instance.TutorialSteps("TUTORIAL_START");
            ptc.ToggleVisibility();
            ToggleVisibilityOfTutorialObjects(false);
        }
        // Subscribed even when the tutorial is already done; OnDestroy unsubscribes it.
        Singleton<PlayerManager>.Instance.OnTutorialDone += TutorialDone;
    }

    void OnDestroy()
    {
        if (Singleton<PlayerManager>.Instance != null)
        {
            Singleton<PlayerManager>.Instance.OnTutorialDone -= TutorialDone;
        }
    }

    private void ToggleVisibilityOfTutorialObjects(bool toggle)
    {
        foreach (GameObject go in HiddenThings)
        {
            go.SetActive(toggle);
        }

        // A leading slash matches only a root-level Canvas. If the object is absent, only
        // HiddenThings change.
        GameObject slotsContainer = GameObject.Find("/Canvas/SlotsContainer");
        if (slotsContainer != null)
        {
            SlotsController slotsController = slotsContainer.GetComponent<SlotsController>();
            slotsController.DisplayNonTutorialSlots(toggle);
        }
    }

    private void TutorialDone()
    {
        ToggleVisibilityOfTutorialObjects(true);
        // rmtc is a serialized field and must be assigned in the inspector for this call to work.
        rmtc.ResetMachine();
    }
}
