/*
 * When a game entity with a view is flagged for destruction, its view's game object is unlinked
 * from the entity and destroyed in Unity. The view component is then removed, so the entity no
 * longer refers to that object.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class DestroyViewSystem : ReactiveSystem {
    public DestroyViewSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override void Execute(List<Entity> entities) {
        foreach (Entity entity in entities) {
            var go = entity.view.value.gameObject;
            go.Unlink();
            Object.Destroy(go);
            entity.RemoveView();
        }
    }

    protected override bool Filter(Entity entity) {
        return entity.hasView && entity.isDestroy;
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(GameMatcher.Destroy, GroupEvent.Added);
    }
}
