using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Calls every interacting-phase listener once per batch of entities entering the interacting
/// phase. The class keeps the name GameController uses.
/// </summary>
public class NotifyInteractivePhaseListenersSystem : ReactiveSystem {
    readonly Contexts _contexts;
    readonly Group _listeners;

    public NotifyInteractivePhaseListenersSystem(Contexts contexts) : base(contexts.game) {
        _contexts = contexts;
        _listeners = _contexts.game.GetGroup(GameMatcher.InteractingPhaseListener);
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(GameMatcher.InteractingPhase, GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        // A phase already left by the time this runs is not announced.
        return entity.isInteractingPhase;
    }

    /// <summary>
    /// Every listener in the game context is called, not only those on the entity whose phase
    /// changed.
    /// </summary>
    protected override void Execute(List<Entity> entities) {
        foreach (Entity entity in _listeners.GetEntities()) {
            entity.interactingPhaseListener.value.InteractingPhase();
        }
    }
}
