/*
 * A menu popup whose Start coroutine only waits, one frame at a time, until InitializationManager
 * is ready, then ends.
 */
using UnityEngine;

public class PopupMenuController : PopupBaseController 
{
	[SerializeField]
    GameObject menuItemPrefab;

    System.Collections.IEnumerator Start()
    {
        while (!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }        
    }
}
