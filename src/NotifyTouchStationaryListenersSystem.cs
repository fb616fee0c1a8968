/*
 * Whenever touch-stationary entities are collected, calls TouchStationary on every input entity's
 * listener. It does this once per batch, and that includes frames where the touch moved under 10
 * pixels.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class NotifyTouchStationaryListenersSystem : ReactiveSystem {
    readonly Contexts _contexts;
    readonly Group _listeners;

    public NotifyTouchStationaryListenersSystem(Contexts contexts) : base(contexts.input) {
        _contexts = contexts;
        _listeners = _contexts.input.GetGroup(InputMatcher.TouchStationaryListener);
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(InputMatcher.TouchStationary, GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        return true;
    }

    protected override void Execute(List<Entity> entities) {
        foreach (Entity entity in _listeners.GetEntities()) {
            entity.touchStationaryListener.value.TouchStationary();
        }
    }
}
