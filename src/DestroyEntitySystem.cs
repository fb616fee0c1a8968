using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Destroys the game entities flagged for destruction. It runs last, after DestroyViewSystem has
/// unlinked and removed their views.
/// </summary>
public class DestroyEntitySystem : ReactiveSystem {
    readonly Context _context;

    public DestroyEntitySystem(Contexts contexts) : base(contexts.game) {
        _context = contexts.game;
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(GameMatcher.Destroy, GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        // The flag may have been cleared since, as ProcessGrabbedPinataSystem does for pinatas.
        return entity.isDestroy;
    }

    protected override void Execute(List<Entity> entities) {
        foreach (Entity entity in entities) {
            _context.DestroyEntity(entity);
        }
    }
}
