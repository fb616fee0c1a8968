/*
 * Whenever touch-ended input entities are collected, calls TouchEnded on every input entity's
 * listener. It does this once per batch, however many touches ended, and passes on no touch
 * position.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class NotifyTouchEndedListenersSystem : ReactiveSystem {
    readonly Contexts _contexts;
    readonly Group _listeners;

    public NotifyTouchEndedListenersSystem(Contexts contexts) : base(contexts.input) {
        _contexts = contexts;
        _listeners = _contexts.input.GetGroup(InputMatcher.TouchEndedListener);
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(InputMatcher.TouchEnded, GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        return true;
    }

    protected override void Execute(List<Entity> entities) {
        foreach (Entity entity in _listeners.GetEntities()) {
            entity.touchEndedListener.value.TouchEnded();
        }
    }
}
