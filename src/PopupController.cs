/*
 * Hands its GameObject to PopupManager.InitializePopupList during Awake.
 */
using UnityEngine;
using Jalvinix.Common;


public class PopupController : MonoBehaviour
{
    private void Awake()
    {
        Singleton<PopupManager>.Instance.InitializePopupList(gameObject);
    }
}
