/*
 * When the player entity gains a view, that view is moved to the given spawn point's position. The
 * same position is recorded as the player's idle position.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class PlaceClawInSpawnPointSystem : ReactiveSystem {
    readonly Transform _spawnPoint;

    public PlaceClawInSpawnPointSystem(Contexts contexts, Transform spawnPoint) : base(contexts.game) {
        _spawnPoint = spawnPoint;
    }

    protected override void Execute(List<Entity> entities) {
        foreach (Entity entity in entities) {
            entity.view.value.position = _spawnPoint.position;
            // The position is a copied Vector3, so moving the spawn transform later leaves the
            // idle position unchanged.
            entity.AddIdlePosition(_spawnPoint.position);
        }
    }

    protected override bool Filter(Entity entity) {
        return entity.hasView && entity.isPlayer;
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(GameMatcher.View, GroupEvent.Added);
    }
}
