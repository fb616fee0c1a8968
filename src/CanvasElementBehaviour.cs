/*
 * When the view initializes, moves this UI element's RectTransform to the linked entity's position
 * value.
 */
using UnityEngine;

public class CanvasElementBehaviour : BaseBehaviour
{
    RectTransform _rect;

    public override void Awake()
    {
        base.Awake();
        _rect = GetComponent<RectTransform>();
    }

    public override void Init()
    {
        _rect.position = _link.entity.position.value;
    }
}
