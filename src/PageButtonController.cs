/*
 * Holds one page button's visuals and page number. OnTap passes pageNum to onTapAction when one is
 * assigned, so the owner decides what a tap does.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PageButtonController : MonoBehaviour
{
    public GameObject selected;
    public GameObject unselected;

    [HideInInspector]
    public int pageNum;

    public Text pageText;
    public Button pageButton;

    public Action<int> onTapAction;

    public void OnTap()
    {
        if (onTapAction != null)
        {
            onTapAction(pageNum);
        }
    }
}
