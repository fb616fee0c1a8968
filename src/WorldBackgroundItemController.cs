/*
 * Fades one machine's background over transitionDuration, to full alpha when it is current and to
 * zero otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WorldBackgroundItemController : MonoBehaviour
{
    public string machineId;
    [SerializeField]
    private CanvasGroup canvasGroup;
    public float transitionDuration = 0.3f;

    public void DoTransition(bool isCurrent)
    {
        float newAlpha = isCurrent ? 1 : 0;
        canvasGroup.DOFade(newAlpha, transitionDuration);
    }
}
