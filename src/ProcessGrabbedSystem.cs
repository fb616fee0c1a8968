/*
 * Holds grabbed items at the player's grabbing position. When an item joins the grabbed group, its
 * rigidbody becomes kinematic with frozen rotation. When it leaves, physics is restored. Execute
 * moves every grabbed view to the grab point each frame.
 */
using Entitas;
using UnityEngine;

public class ProcessGrabbedSystem : IExecuteSystem {
    readonly Contexts _contexts;
    readonly Group _grabbedGroup;

    public ProcessGrabbedSystem(Contexts contexts) {
        _contexts = contexts;
        _grabbedGroup = _contexts.game.GetGroup(Matcher.AllOf(GameMatcher.Grabbed, GameMatcher.RigidBody2D,
            GameMatcher.Item, GameMatcher.View));
        _grabbedGroup.OnEntityAdded += OnGrab;
        _grabbedGroup.OnEntityRemoved += OnReleased;
    }

    public void Execute() {
        Entity player = _contexts.game.playerEntity;

        foreach (Entity entity in _grabbedGroup.GetEntities()) {
            entity.view.value.position = player.grabbingPosition.value.position;
        }
    }

    private void OnGrab(Group collection, Entity entity, int index, IComponent component) {
        entity.rigidBody2D.value.isKinematic = true;
        entity.rigidBody2D.value.freezeRotation = true;
    }

    private void OnReleased(Group collection, Entity entity, int index, IComponent component) {
        // An item that left because its view was removed skips the rigidbody reset.
        if (!entity.hasView) {
            return;
        }

        entity.rigidBody2D.value.isKinematic = false;
        entity.rigidBody2D.value.freezeRotation = false;
    }
}
