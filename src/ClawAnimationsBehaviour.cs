/*
 * Plays claw animator states on phase changes. Init registers this component for the grabbing,
 * falling and moving phases on a separate game entity tagged with the claw's entity id. That
 * entity is marked for destruction when this object is destroyed.
 */
using UnityEngine;
using Entitas;

public class ClawAnimationsBehaviour : BaseBehaviour, IGrabbingPhaseListener, IFallingPhaseListener, IMovingPhaseListener
{
    [SerializeField] Animator _animator;
    Entity listenerEntity;

    public override void Init()
    {
        listenerEntity = Contexts.sharedInstance.game.CreateEntity().AddGrabbingPhaseListener(this).
                 AddFallingPhaseListener(this).
                 AddMovingPhaseListener(this).
                 AddParentEntityId(_link.entity.entityId.value);
    }

    public void GrabbingPhase()
    {
        _animator.Play("Claw_01_Close");
    }

    public void FallingPhase()
    {
        _animator.Play("Claw_01_Open");
    }

    public void MovingPhase()
    {
        _animator.Play("Claw_01_Idle");
    }

    private void OnDestroy()
    {
        // Only an entity created by Init carries the parent id, so nothing is torn down when Init
        // never ran.
        if (listenerEntity != null && listenerEntity.hasParentEntityId){
            listenerEntity.IsDestroy(true);
        }
    }
}
