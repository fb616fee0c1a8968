using UnityEngine;
using DG.Tweening;

/// <summary>
/// Each time this is enabled, the object starts fallInOffset units higher and drops back to its
/// layout position.
/// </summary>
public class EnterAnimationBehaviour : MonoBehaviour
{
    public float duration = 0.69f;
    public float fallInOffset = 69f;

    public Ease animationEase = Ease.OutElastic;

    void OnEnable()
    {
        // Reads the resting Y before moving. Enabling it again mid-tween would treat the shifted Y
        // as the resting one.
        float originalLocalY = transform.localPosition.y;
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + fallInOffset, transform.localPosition.z);
        transform.DOLocalMoveY(originalLocalY, duration).SetEase(animationEase);
    }
}
