using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// A touch that begins on a usable item flags it Use. Only colliders on the usable-items layers
/// are hit.
/// </summary>
public class UseOnTouchBeganSystem : ReactiveSystem {
    readonly LayerMask _usableItemsMask;

    public UseOnTouchBeganSystem(Contexts contexts, LayerMask usableItemsMask) : base(contexts.input) {
        _usableItemsMask = usableItemsMask;
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(InputMatcher.TouchBegan, GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        return entity.hasTouchBegan;
    }

    /// <summary>
    /// The touch is in screen pixels, so it is turned into a world point first. The item is found
    /// through the EntityLink on the hit object, as GrabBehaviour does.
    /// </summary>
    protected override void Execute(List<Entity> entities) {
        foreach (Entity e in entities) {
            Vector3 worldPoint = Camera.main.ScreenToWorldPoint(e.touchBegan.value);
            Collider2D hit = Physics2D.OverlapPoint(worldPoint, _usableItemsMask);
            if (hit == null) {
                continue;
            }

            EntityLink entityLink = hit.GetComponent<EntityLink>();
            if (entityLink != null && entityLink.entity != null && entityLink.entity.isUseOnTouchBegan) {
                entityLink.entity.IsUse(true);
            }
        }
    }
}
