/*
 * Saves the player through PlayerManager when an item entity gains a view once the tutorial is
 * done. AllowToSave is called first, and there is one save per batch however many items arrived.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class SaveMachineContentSystem : ReactiveSystem {
    readonly Contexts _contexts;

    public SaveMachineContentSystem(Contexts contexts) : base(contexts.game) {
        _contexts = contexts;
    }
  
    protected override void Execute(List<Entity> entities) {
        PlayerManager.Instance.AllowToSave();
        PlayerManager.Instance.SavePlayer();
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(GameMatcher.View, GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        return PlayerManager.Instance.IsTutorialDone() && entity.isItem && entity.hasView;
    }
}
