using DG.Tweening;
using UnityEngine;

/// <summary>
/// This class simply splits 360 degrees into 90 degrees and tweens a rotation
/// between the different angles.
/// </summary>
public class RotateAnimationBehaviour : MonoBehaviour
{
    [SerializeField]
    private GameObject objectToRotate;

    [SerializeField]
    private bool clockwise = true;

    [SerializeField]
    private float rotationDuration = 1f;

    private Sequence infiniteSequence;

    /// <summary>
    /// The sequence and its four steps are created once and loop forever; a later enable plays it
    /// again.
    /// </summary>
    private void OnEnable()
    {
        if (infiniteSequence == null)
        {
            infiniteSequence = DOTween.Sequence();
            infiniteSequence.SetLoops(-1);

            // A negative Z angle turns clockwise in Unity's 2D view.
            float angleMultiplier = clockwise ? -90 : 90;

            var rot1 = objectToRotate.transform.DOLocalRotate(new Vector3(0, 0, transform.localRotation.z + angleMultiplier), rotationDuration).SetEase(Ease.InOutElastic);
            var rot2 = objectToRotate.transform.DOLocalRotate(new Vector3(0, 0, transform.localRotation.z + (angleMultiplier * 2)), rotationDuration).SetEase(Ease.InOutElastic);
            var rot3 = objectToRotate.transform.DOLocalRotate(new Vector3(0, 0, transform.localRotation.z + (angleMultiplier * 3)), rotationDuration).SetEase(Ease.InOutElastic);
            var rot4 = objectToRotate.transform.DOLocalRotate(new Vector3(0, 0, 0), rotationDuration).SetEase(Ease.InOutElastic);

            infiniteSequence.Append(rot1);
            // Pads each step so every quarter turn takes one second. E.g. a rotationDuration of 0.6
            // leaves a 0.4 s pause.
            infiniteSequence.AppendInterval(1 - rotationDuration);

            infiniteSequence.Append(rot2);
            infiniteSequence.AppendInterval(1 - rotationDuration);

            infiniteSequence.Append(rot3);
            infiniteSequence.AppendInterval(1 - rotationDuration);

            infiniteSequence.Append(rot4);
            infiniteSequence.AppendInterval(1 - rotationDuration);
        }

        StartRotation();
    }

    /// <summary>
    /// Pauses the sequence, so StartRotation or a later enable plays it on.
    /// </summary>
    public void StopRotation()
    {
        infiniteSequence?.Pause();
    }

    public void StartRotation()
    {
        infiniteSequence?.Play();
    }
}
