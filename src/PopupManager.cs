/*
 * Registers every child of a popup container by object name and keeps a stack of opened popups.
 * The Escape key hides the most recently opened one, or toggles the quit popup when none is open.
 * Clear stops coroutines and empties both collections so that a new container can be registered.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopupManager : Singleton<PopupManager>
{
    private bool ready;

    private Dictionary<string, GameObject> popups = new Dictionary<string, GameObject>();

    [SerializeField]
    private List<PopupBaseController> openedPopups = new List<PopupBaseController>();

    public PopupManager()
    {

    }

    public void Clear()
    {
        foreach (KeyValuePair<string, GameObject> pair in popups)
        {
            if (pair.Value != null)
            {
                // Only the first MonoBehaviour found on each popup has its coroutines stopped.
                MonoBehaviour behaviour = pair.Value.GetComponent<MonoBehaviour>();
                if (behaviour != null)
                {
                    behaviour.StopAllCoroutines();
                }
            }
        }
        popups.Clear();
        openedPopups.Clear();
    }

    public void InitializePopupList(GameObject popupContainer)
    {
        Clear();
        foreach (Transform child in popupContainer.transform)
        {
            // Names must be unique, since a second child with the same name makes Add throw.
            popups.Add(child.gameObject.name, child.gameObject);
        }
        ready = true;
    }

    public bool IsReady()
    {
        return ready;
    }

    public GameObject GetPopup(string name)
    {
        if (popups.ContainsKey(name))
        {
            return popups[name];
        }
        return null;
    }

    public void EnqueuePopup(PopupBaseController popup)
    {
        openedPopups.Add(popup);
    }

    public void DequeuePopup(PopupBaseController popup)
    {
        openedPopups.Remove(popup);
    }

    private bool DequeuePopup()
    {
        if(openedPopups.Count > 0)
        {
            // The most recently enqueued popup is hidden first; this method itself leaves it in
            // the list.
            PopupBaseController popupToClose = openedPopups[openedPopups.Count - 1];
            popupToClose.HidePopup();
            return true;
        }
        return false;
    }

    public int GetOpenPopupsAmount()
    {
        return openedPopups.Count;
    }

    void Update()
    {
        // On Android the back button arrives as KeyCode.Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!DequeuePopup())
            {
                Util.ToggleQuitGamePopup();
            }
        }
    }

}
