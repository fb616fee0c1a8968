using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Calls every returning-phase listener once per batch of entities entering the returning phase.
/// </summary>
public class NotifyReturningPhaseListenersSystem : ReactiveSystem {
    readonly Contexts _contexts;
    readonly Group _listeners;

    public NotifyReturningPhaseListenersSystem(Contexts contexts) : base(contexts.game) {
        _contexts = contexts;
        _listeners = _contexts.game.GetGroup(GameMatcher.ReturningPhaseListener);
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(GameMatcher.ReturningPhase, GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        // A phase already left by the time this runs is not announced.
        return entity.isReturningPhase;
    }

    /// <summary>
    /// Every listener in the game context is called, not only those on the entity whose phase
    /// changed.
    /// </summary>
    protected override void Execute(List<Entity> entities) {
        foreach (Entity entity in _listeners.GetEntities()) {
            entity.returningPhaseListener.value.ReturningPhase();
        }
    }
}
