// Generated for CollisionComponent (input context).
using UnityEngine;
using Entitas;

namespace Entitas {

    public partial class Entity {

        public CollisionComponent collision { get { return (CollisionComponent)GetComponent(InputComponentsLookup.Collision); } }
        public bool hasCollision { get { return HasComponent(InputComponentsLookup.Collision); } }

        /// <summary>
        /// This index comes from InputComponentsLookup, so the component lives on input-context
        /// entities and not on game entities; it holds the emitter id together with Unity's
        /// Collision2D.
        /// </summary>
        public Entity AddCollision(string newEmiterId, Collision2D newCollision) {
            var component = new CollisionComponent();
            component.emiterId = newEmiterId;
            component.collision = newCollision;
            return AddComponent(InputComponentsLookup.Collision, component);
        }

        /// <summary>
        /// Builds a new component with both fields instead of editing the stored one, so a caller
        /// that kept the old component still sees the old values.
        /// </summary>
        public Entity ReplaceCollision(string newEmiterId, Collision2D newCollision) {
            var component = new CollisionComponent();
            component.emiterId = newEmiterId;
            component.collision = newCollision;
            return ReplaceComponent(InputComponentsLookup.Collision, component);
        }

        public Entity RemoveCollision() {
            return RemoveComponent(InputComponentsLookup.Collision);
        }
    }
}

public static partial class InputMatcher {

    static IMatcher _matcherCollision;

    public static IMatcher Collision {
        get {
            // Built once on the first read; collectors and groups keyed on Collision then receive
            // the same matcher object.
            if(_matcherCollision == null) _matcherCollision = Matcher.AllOf(InputComponentsLookup.Collision);
            return _matcherCollision;
        }
    }
}
