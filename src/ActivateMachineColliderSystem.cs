using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Switches the machine's collider back on before new contents are spawned. It runs after
/// DeactivateMachineColliderSystem and before SpawnMachineContentSystem.
/// </summary>
public class ActivateMachineColliderSystem : ReactiveSystem {
    readonly BoxCollider2D _collider;

    public ActivateMachineColliderSystem(Contexts contexts, BoxCollider2D collider) : base(contexts.game) {
        _collider = collider;
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(Matcher.AnyOf(GameMatcher.SpawnContent, GameMatcher.ResetContent),
            GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        return entity.isSpawnContent || entity.isResetContent;
    }

    protected override void Execute(List<Entity> entities) {
        _collider.enabled = true;
    }
}
