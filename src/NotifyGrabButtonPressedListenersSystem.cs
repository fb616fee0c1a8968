/*
 * When grab-press input entities are collected, calls GrabButtonPressed on every listener held by
 * game entities in the listener group. It does this once per batch, however many presses arrived,
 * and never reads the press entities themselves.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class NotifyGrabButtonPressedListenersSystem : ReactiveSystem {
    readonly Contexts _contexts;
    readonly Group _listeners;

    public NotifyGrabButtonPressedListenersSystem(Contexts contexts) : base(contexts.input) {
        _contexts = contexts;
        _listeners = _contexts.game.GetGroup(GameMatcher.GrabButtonPressedListener);
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(InputMatcher.GrabButtonPressed, GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        return true;
    }

    protected override void Execute(List<Entity> entities) {
        foreach (Entity entity in _listeners.GetEntities()) {
            entity.grabButtonPressedListener.value.GrabButtonPressed();
        }
    }
}
