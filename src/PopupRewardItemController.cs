using UnityEngine;

/// <summary>
/// A reward item of a reward popup. Only its name is used (PlayerManager imports it with using
/// static); it has no members of its own.
/// </summary>
public class PopupRewardItemController : MonoBehaviour
{
}
