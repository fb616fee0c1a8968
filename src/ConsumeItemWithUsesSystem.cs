/*
 * When a collected game entity's uses amount is zero or below, the entity is flagged for
 * destruction. The player then leaves its interacting phase and returns to the moving phase.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class ConsumeItemWithUsesSystem : ReactiveSystem {
    readonly Contexts _contexts;

    public ConsumeItemWithUsesSystem(Contexts contexts) : base(contexts.game) {
        _contexts = contexts;
    }

    protected override void Execute(List<Entity> entities) {
        Entity player = _contexts.game.playerEntity;
        foreach (Entity entity in entities) {
            // A pinata starts with 10 uses and UsePinataSystem takes one per use, so the tenth use
            // brings it to 0.
            if (entity.usesAmount.value <= 0) {
                entity.IsDestroy(true);
                player.isInteractingPhase = false;
                player.IsMovingPhase(true);
            }
        }
    }

    protected override bool Filter(Entity entity) {
        return true;
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(GameMatcher.UsesAmount, GroupEvent.Added);
    }
}
