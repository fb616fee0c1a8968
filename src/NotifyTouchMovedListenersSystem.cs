/*
 * Whenever touch-moved entities are collected, calls TouchMoved on every input entity's listener.
 * It does this once per batch, and EmitInputSystem only creates those entities for moves of at
 * least 10 pixels.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class NotifyTouchMovedListenersSystem : ReactiveSystem {
    readonly Contexts _contexts;
    readonly Group _listeners;

    public NotifyTouchMovedListenersSystem(Contexts contexts) : base(contexts.input) {
        _contexts = contexts;
        _listeners = _contexts.input.GetGroup(InputMatcher.TouchMovedListener);
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(InputMatcher.TouchMoved, GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        return true;
    }

    protected override void Execute(List<Entity> entities) {
        foreach (Entity entity in _listeners.GetEntities()) {
            entity.touchMovedListener.value.TouchMoved();
        }
    }
}
