/*
 * When the returning phase starts, freezes the claw and tweens it over 2 s with an InBack ease to
 * the idle height, keeping its current x. It then switches the entity to the reward phase and
 * makes the body dynamic again.
 */
using UnityEngine;
using DG.Tweening;

public class ReturnClawBehaviour : BaseBehaviour, IReturningPhaseListener
{
    Rigidbody2D _rigidBody;

    public override void Awake()
    {
        base.Awake();
        _rigidBody = GetComponent<Rigidbody2D>();
    }

    public override void Init()
    {
        _link.entity.AddReturningPhaseListener(this);
    }

    public void ReturningPhase()
    {
        // Made kinematic with zero velocity so physics does not move the body during the DOMove
        // tween.
        _rigidBody.isKinematic = true;
        _rigidBody.velocity = Vector3.zero;
        Vector2 returnPosition = new Vector2(transform.position.x, _link.entity.idlePosition.value.y);

        transform.DOMove(returnPosition, 2f).
            SetEase(Ease.InBack).
            OnComplete(AnimationCompleted);
    }

    private void AnimationCompleted()
    {
        Debug.Log("test");
        _link.entity.IsReturningPhase(false);
        _link.entity.IsRewardPhase(true);
        _rigidBody.isKinematic = false;
    }
}
