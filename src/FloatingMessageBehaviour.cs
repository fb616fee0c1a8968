/*
 * A text bubble on the canvas that tracks a target entity's view. Init resolves the target from
 * targetEntityId, or marks its own entity for destruction if there is none. It then sets the text
 * and lifetime, pops the bubble in, schedules a fade and starts a per-frame follow coroutine.
 * OnEnable resets scale and alpha for each showing, and OnDisable stops the follow.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FloatingMessageBehaviour : BaseBehaviour
{
    RectTransform _canvasRect;
    RectTransform _rectTransform;
    CanvasGroup _canvasGroup;

    [SerializeField] Text _text;

    Vector3 _worldPosition;

    Entitas.Entity _target;

    private int facing = 1;

    Coroutine _followCoroutine;

    public override void Awake()
    {
        base.Awake();
        _rectTransform = gameObject.GetComponent<RectTransform>();
        _canvasRect = Entitas.Contexts.sharedInstance.game.canvas.value.GetComponent<RectTransform>();
        _canvasGroup = gameObject.GetComponent<CanvasGroup>();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Scale starts at zero so the DOScale in Init pops the bubble in; alpha is restored
        // because the fade in Init leaves it at 0.
        transform.localScale = Vector3.zero;
        _canvasGroup.alpha = 1f;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        if (_followCoroutine != null)
        {
            StopCoroutine(_followCoroutine);
            _followCoroutine = null;
        }
    }

    public override void Init()
    {
        var target = Entitas.Contexts.sharedInstance.game.GetEntityWithId(_link.entity.targetEntityId.value);

        if (target == null)
        {
            _link.entity.IsDestroy(true);
            return;
        }

        _target = target;

        UpdatePosition(target);

        if (!_link.entity.hasLifeTime)
        {
            // A lifetime set before Init is kept; otherwise it is 4 s, which covers the 3 s delay
            // plus the 0.5 s fade.
            _link.entity.ReplaceLifeTime(4f);
        }

        _text.text = _link.entity.text.value;
        // The text gets the same x sign as the bubble, so flipping the parent by -1 leaves the
        // text readable.
        _text.transform.localScale = new Vector3(facing, 1, 1);

        // facing is set by UpdatePosition just above: 1 or -1 flips the bubble to face toward
        // the screen centre.
        transform.DOScale(new Vector3(facing, 1, 1), 0.2f).SetEase(Ease.OutBack);

        _canvasGroup.DOFade(0, 0.5f).SetDelay(3);

        _followCoroutine = StartCoroutine(FollowTarget());
    }

    IEnumerator FollowTarget()
    {
        // Runs every frame until OnDisable stops it; while the target has no view, the bubble
        // stays where it was.
        while (true)
        {
            UpdatePosition(_target);

            yield return null;
        }
    }

    private void UpdatePosition(Entitas.Entity target)
    {
        if (target == null)
            return;

        if (!target.hasView)
            return;

        _worldPosition = target.view.value.position;

        Vector3 screenPos = CanvasUtility.WorldToViewPort(_worldPosition, _canvasRect);

        // An x of exactly 0 counts as the left side, so facing becomes -1.
        if (screenPos.x > 0)
        {
            facing = 1;
        }
        else
        {
            facing = -1;
        }

        // The converted viewport value is applied directly as anchoredPosition.
        _rectTransform.anchoredPosition = screenPos;
    }
}
