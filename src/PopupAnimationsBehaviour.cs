/*
 * Animates a popup in and out. Show activates the object, fades the overlay from zero back to the
 * alpha captured in Awake and pops the panel up from 80% scale. Hide fades the overlay to zero and
 * shrinks the panel to nothing, deactivating the object only when that shrink completes.
 */
using DG.Tweening;
using UnityEngine;

public class PopupAnimationsBehaviour : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup _overlay;

    [SerializeField]
    private RectTransform _panel;

    private float originalAlpha;

    private Tween hiding;

    void Awake()
    {
        // Read once at Awake, so each Show fades back to this value rather than to whatever a fade
        // left behind.
        originalAlpha = _overlay.alpha;
    }

    public void Show()
    {
        // A hide still running would switch the popup off when it completes.
        if (hiding != null)
        {
            hiding.Kill();
        }
        gameObject.SetActive(true);

        _overlay.alpha = 0;
        DOTween.To(() => _overlay.alpha, x => _overlay.alpha = x, originalAlpha, 0.1f);

        _panel.localScale = Vector3.one * 0.8f;
        _panel.DOScale(Vector3.one, 0.15f).SetEase(Ease.OutBack);
    }

    public void Hide()
    {
        DOTween.To(() => _overlay.alpha, x => _overlay.alpha = x, 0, 0.1f);

        hiding = _panel.DOScale(Vector3.zero, 0.15f)
            .SetEase(Ease.InBack)
            .OnComplete(DeactivatePopup);
    }

    void DeactivatePopup()
    {
        gameObject.SetActive(false);
    }
}
