using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// A grab button press drops the claw: the player goes from the moving phase to the falling phase.
/// </summary>
public class SetFallingPhaseSystem : ReactiveSystem {
    readonly Contexts _contexts;

    public SetFallingPhaseSystem(Contexts contexts) : base(contexts.input) {
        _contexts = contexts;
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(InputMatcher.GrabButtonPressed, GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        return entity.isGrabButtonPressed;
    }

    /// <summary>
    /// Presses outside the moving phase are ignored, so a drop cannot start twice. Several presses
    /// in one batch start one drop.
    /// </summary>
    protected override void Execute(List<Entity> entities) {
        Entity player = _contexts.game.playerEntity;
        if (player == null || !player.isMovingPhase) {
            return;
        }

        player.isMovingPhase = false;
        player.IsFallingPhase(true);
    }
}
