/*
 * Button tap handler that passes straight to Util.OpenStore without checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreButtonController : MonoBehaviour
{
    public void OnStoreButtonTap()
    {
        Util.OpenStore();
    }
}
