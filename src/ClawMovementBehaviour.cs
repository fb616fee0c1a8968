/*
 * Drives the claw with physics through its phases. FixedUpdate pushes it along the entity's
 * direction while moving and downward while falling. A fall ends either on the first collision or
 * once secondsFalling has passed since FallingPhase. Both paths freeze the body and switch the
 * entity from the falling to the grabbing phase. The phase listeners reset velocity, kinematic
 * state and layer as each phase begins.
 */
using UnityEngine;
using Entitas;
using System;
using DG.Tweening;
using System.Timers;

public class ClawMovementBehaviour : BaseBehaviour, IGrabButtonPressed, IMovingPhaseListener, IFallingPhaseListener, IInteractingPhaseListener
{
    [SerializeField] LayerMask _movingLayer;
    [SerializeField] LayerMask _grabbingLayer;

    Rigidbody2D _rigidBody2d;
    [SerializeField] float speed = 1f;
    [SerializeField] float fallSpeed = 1f;

    [SerializeField] double secondsFalling = 1.7f;

    /// <summary>
    /// DateTime.MaxValue means no fall is in progress: the elapsed time computed in FixedUpdate is
    /// then negative and never reaches secondsFalling.
    /// </summary>
    DateTime timeStartFalling = DateTime.MaxValue;

    public override void Awake()
    {
        base.Awake();
        _rigidBody2d = GetComponent<Rigidbody2D>();
    }

    public override void Init()
    {
        _link.entity.AddGrabButtonPressedListener(this).
                    AddMovingPhaseListener(this).
                    AddFallingPhaseListener(this).
                    AddInteractingPhaseListener(this);
    }

    private void FixedUpdate()
    {
        if (_link.entity.isMovingPhase)
        {
            _rigidBody2d.AddForce(_link.entity.direction.value * speed);
        }

        if (_link.entity.isFallingPhase)
        {
            _rigidBody2d.AddForce(Vector3.down*fallSpeed);
        }
        // Direction is cleared every physics step, so the moving force applies only on steps where
        // a new direction was written since the last one.
        _link.entity.direction.value = Vector3.zero;

        // This is the timeout path: with secondsFalling at 1.7, a fall that started in
        // FallingPhase ends at the first physics step 1.7 s or more later, unless a collision
        // ended it first.
        if((DateTime.Now - timeStartFalling).TotalSeconds >= secondsFalling)
        {
            _rigidBody2d.isKinematic = true;
            _rigidBody2d.velocity = Vector3.zero;
            _link.entity.IsFallingPhase(false);
            _link.entity.IsGrabbingPhase(true);
            // Restoring the sentinel makes the timeout fire once per fall.
            timeStartFalling = DateTime.MaxValue;
        }
    }

    void IGrabButtonPressed.GrabButtonPressed()
    {
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Only collisions during the fall end it; contacts in other phases are ignored here.
        if (_link.entity.isFallingPhase)
        {
            _rigidBody2d.isKinematic = true;
            _rigidBody2d.velocity = Vector3.zero;
            _link.entity.IsFallingPhase(false);
            _link.entity.IsGrabbingPhase(true);
            timeStartFalling = DateTime.MaxValue;

            if (AudioManager.Instance != null) {
                AudioManager.Instance.PlaySfx("Claw");
            }
        }
    }

    public void MovingPhase()
    {
        _rigidBody2d.isKinematic = false;
        _rigidBody2d.velocity = Vector3.zero;
        // The layer is switched by name for each phase: MovingClaw here, and GrabbingClaw when
        // falling.
        gameObject.layer = LayerMask.NameToLayer("MovingClaw");
    }

    public void FallingPhase()
    {
        _rigidBody2d.velocity = Vector3.zero;
        gameObject.layer = LayerMask.NameToLayer("GrabbingClaw");

        // Keeps the horizontal component and sets y to -1; FixedUpdate clears direction again on
        // its next step.
        _link.entity.direction.value = new Vector3(_link.entity.direction.value.x, -1f, 0f);

        // Starts the clock that the timeout check in FixedUpdate compares against.
        timeStartFalling = DateTime.Now;
    }

    void IInteractingPhaseListener.InteractingPhase()
    {
        _rigidBody2d.velocity = Vector3.zero;
        // Freezes the claw while interacting; MovingPhase makes it dynamic again.
        _rigidBody2d.isKinematic = true;
    }
}
