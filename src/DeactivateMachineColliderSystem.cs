using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Switches the machine's collider off when a reset is requested, so the old contents can leave
/// the machine.
/// </summary>
public class DeactivateMachineColliderSystem : ReactiveSystem {
    readonly BoxCollider2D _collider;

    public DeactivateMachineColliderSystem(Contexts contexts, BoxCollider2D collider) : base(contexts.game) {
        _collider = collider;
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(GameMatcher.ResetContent, GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        return entity.isResetContent;
    }

    protected override void Execute(List<Entity> entities) {
        _collider.enabled = false;
    }
}
