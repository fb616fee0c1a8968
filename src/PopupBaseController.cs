/*
 * Base class for popups. ToggleVisibility, ShowPopup and HidePopup update the instance's visible
 * flag and then run _ShowPopup or _HidePopup, which register the popup with PopupManager, play the
 * show or hide animation and sound, and adjust a static counter that all popups share. Only
 * HidePopup raises the static OnPopupClose event, and only for popups marked queueable, so
 * subclasses that close through ToggleVisibility never raise it.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopupBaseController : MonoBehaviour
{
    /// <summary>
    /// Shared by every popup: it goes up on each show and down on each hide, with no lower bound.
    /// </summary>
    static int popupCount = 0;
    static List<System.Action> queue = new List<System.Action>();
    static bool visiblePopup = false;

    [SerializeField]
    GameObject popup;

    [SerializeField]
    bool queueable;

    public delegate void PopupClose();
    /// <summary>
    /// Static, so one subscriber list serves every popup subclass.
    /// </summary>
    public static event PopupClose OnPopupClose;

    [SerializeField]
    PopupAnimationsBehaviour popupAnimationBehaviorObject;

    bool visible = false;

    public bool IsVisible()
    {
        return visible;
    }

    public virtual void ToggleVisibility()
    {
		visible = !visible;
        if (IsVisible())
        {
            _ShowPopup();
        }
        else
        {
            _HidePopup();
        }
    }

    public virtual void HidePopup()
    {
        visible = false;
        _HidePopup();

        if (queueable && OnPopupClose != null)
        {
            Debug.Log(gameObject.name);
            OnPopupClose();
            
        }
    }

    public virtual void ShowPopup()
    {
        visible = true;
		_ShowPopup();
    }


    private void _ShowPopup()
    {
        Singleton<PopupManager>.Instance.EnqueuePopup(this);
        popupAnimationBehaviorObject.Show();
        if (Singleton<AudioManager>.Instance != null)
        {
            Singleton<AudioManager>.Instance.PlaySfx("OpenPopup");
        }
		// Moving the popup to the end of its parent's children draws it above its sibling popups.
		transform.SetAsLastSibling();
        popupCount++;
    }

    private void _HidePopup()
    {
        // Cleared here as well, so the flag is false whichever public method led to the hide.
        visible = false;
        popupAnimationBehaviorObject.Hide();
        Singleton<PopupManager>.Instance.DequeuePopup(this);
        if (Singleton<AudioManager>.Instance != null)
        {
            Singleton<AudioManager>.Instance.PlaySfx("ClosePopup");
        }
        popupCount--;
    }
}
