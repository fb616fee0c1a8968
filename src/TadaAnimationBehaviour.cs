using UnityEngine;
using DG.Tweening;

public class TadaAnimationBehaviour : MonoBehaviour
{
    public float tadaDuration = 0.29f;

    /// <summary>
    /// Small tada animation done on the transform, the object starts at zero scale
    /// and grows back to its full size with a bouncing ease.
    /// </summary>
    void OnEnable()
    {
        // Scale is reset on every enable so the animation replays each time the object is shown.
        transform.localScale = Vector3.zero;
        transform.DOScale(Vector3.one, tadaDuration).SetEase(Ease.InBounce);
    }
}
