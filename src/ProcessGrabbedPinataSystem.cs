/*
 * When an entity gains the reward phase and a grabbed pinata exists, that entity switches from the
 * moving phase to the interacting phase. Each grabbed pinata has its destroy and use flags cleared
 * and is made interactable, so UsePinataSystem can act on it.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class ProcessGrabbedPinataSystem : ReactiveSystem {
    readonly Contexts _contexts;
    readonly Group _pinatas;

    public ProcessGrabbedPinataSystem(Contexts contexts) : base(contexts.game) {
        _contexts = contexts;
        _pinatas = contexts.game.GetGroup(Matcher.AllOf(GameMatcher.Grabbed, GameMatcher.Pinata));
    }

    protected override bool Filter(Entity entity) {
        return true;
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(GameMatcher.RewardPhase, GroupEvent.Added);
    }

    protected override void Execute(List<Entity> entities) {
        foreach (Entity e in entities) {
            // The phase changes only when at least one grabbed pinata exists.
            if (_pinatas.GetEntities().Length > 0) {
                e.isMovingPhase = false;
                e.IsInteractingPhase(true);
            }

            foreach (Entity pinata in _pinatas.GetEntities()) {
                pinata.isDestroy = false;
                pinata.isUse = false;
                pinata.IsInteractable(true);
            }
        }
    }
}
