/*
 * Steers the player left or right from touch input. It acts on a stationary or moved touch only
 * while the stick is in use and the player is in its moving phase. The touch's viewport x is
 * compared with the stick entity's viewport x. The player's direction x becomes 1 to the right of
 * the stick and -1 otherwise, keeping y and z.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class ClawMovementSystem : ReactiveSystem {
    readonly Contexts _contexts;

    public ClawMovementSystem(Contexts contexts) : base(contexts.input) {
        _contexts = contexts;
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(Matcher.AnyOf(InputMatcher.TouchStationary, InputMatcher.TouchMoved),
            GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        return entity.hasTouchStationary || entity.hasTouchMoved;
    }

    protected override void Execute(List<Entity> entities) {
        foreach (Entity e in entities) {
            if (!_contexts.input.isStickUsed) {
                // Returning here drops the whole batch, not just this touch.
                return;
            }

            Entity player = _contexts.game.playerEntity;
            if (player == null) {
                break;
            }

            if (!player.isMovingPhase) {
                continue;
            }

            Vector2 touchPosition;

            if (e.hasTouchStationary) {
                touchPosition = e.touchStationary.value;
            }
            else {
                touchPosition = e.touchMoved.value;
            }

            float x;

            if (Camera.main.ScreenToViewportPoint(touchPosition).x > _contexts.input.stickUsedEntity.viewportPosition.value.x) {
                x = 1;
            }
            else {
                x = -1;
            }

            player.ReplaceDirection(new Vector3(x, player.direction.value.y, player.direction.value.z));
            // Only the first touch that reaches this point changes the direction; the rest of the
            // batch is ignored.
            break;
        }
    }
}
