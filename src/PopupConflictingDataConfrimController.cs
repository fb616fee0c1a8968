/*
 * Second step of choosing between conflicting saves. It shows a message, and on yes asks
 * PlayerManager to replace player data with the chosen side. On no, it hides itself and reopens
 * the first conflict popup through PopupConflictingDataController.Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupConflictingDataConfrimController : MonoBehaviour {
    [SerializeField]
    Text description;

    [SerializeField]
    GameObject PopupConflictingData;
    GameObject popup;

    bool replaceLocal;

    private void Start()
    {
        // Init, PressYes and PressNo all use this child, which is found by name here in Start.
        popup = transform.Find("Popup").gameObject;
    }

    public void PressNo()
    {
        popup.SetActive(false);
        PopupConflictingDataController.Show();
    }

    public void PressYes() {
        Debug.Log("Replace data: " + replaceLocal);
        popup.SetActive(false);
        Singleton<PlayerManager>.Instance.ReplacePlayerDataByUser (replaceLocal);
    }

    public void Init(string text, bool replaceLocal)
    {
        description.text = text;
        // True when reached from the first popup's yes, false when reached from its no.
        this.replaceLocal = replaceLocal;
        popup.SetActive(true);
    }
}
