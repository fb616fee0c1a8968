/*
 * When an item entity gains a view, places it. A saved position and rotation are restored if
 * present. Otherwise the view goes to a random spawn point entity's position, with its rotation
 * untouched.
 */
using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;
using System.Collections.Generic;

public class PlaceItemsInSpawnPointSystem : ReactiveSystem {
    readonly Group _spawnPoints;

    public PlaceItemsInSpawnPointSystem(Contexts contexts) : base(contexts.game) {
        _spawnPoints = contexts.game.GetGroup(GameMatcher.SpawnPoint);
    }

    protected override void Execute(List<Entity> entities) {
        foreach (Entity entity in entities) {
            if (entity.hasSavedPosition) {
                entity.view.value.position = entity.savedPosition.position;
                entity.view.value.transform.rotation = entity.savedPosition.rotation;
            }
            else {
                Entity[] spawnPoints = _spawnPoints.GetEntities();
                // The integer Random.Range excludes its upper bound, so three spawn points give
                // index 0, 1 or 2. At least one spawn point entity must exist.
                Entity chosenEntity = spawnPoints[Random.Range(0, spawnPoints.Length)];
                entity.view.value.position = chosenEntity.position.value;
            }
        }
    }

    protected override bool Filter(Entity entity) {
        return entity.hasView && entity.isItem;
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(GameMatcher.View, GroupEvent.Added);
    }
}
