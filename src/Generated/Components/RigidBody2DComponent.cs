// Generated for RigidBody2DComponent (game context).
using UnityEngine;
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// The cast expects a RigidBody2DComponent in that slot; check hasRigidBody2D before
        /// reading.
        /// </summary>
        public RigidBody2DComponent rigidBody2D { get { return (RigidBody2DComponent)GetComponent(GameComponentsLookup.RigidBody2D); } }
        public bool hasRigidBody2D { get { return HasComponent(GameComponentsLookup.RigidBody2D); } }

        /// <summary>
        /// Rigidbody2D is a Unity class, so the component holds a reference to the live body rather
        /// than a copy, and physics changes on it are visible through the component.
        /// </summary>
        public Entity AddRigidBody2D(Rigidbody2D newValue) {
            var component = new RigidBody2DComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.RigidBody2D, component);
        }

        /// <summary>
        /// Replacing creates a new component; the previous body reference stays inside the old
        /// component object.
        /// </summary>
        public Entity ReplaceRigidBody2D(Rigidbody2D newValue) {
            var component = new RigidBody2DComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.RigidBody2D, component);
        }

        public Entity RemoveRigidBody2D() {
            return RemoveComponent(GameComponentsLookup.RigidBody2D);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherRigidBody2D;

    public static IMatcher RigidBody2D {
        get {
            // Matcher for entities with a rigidbody, built once and cached.
            if(_matcherRigidBody2D == null) _matcherRigidBody2D = Matcher.AllOf(GameComponentsLookup.RigidBody2D);
            return _matcherRigidBody2D;
        }
    }
}
