// Generated for IdlePositionComponent (game context).
using UnityEngine;
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// The value is a Vector3 struct, so idlePosition.value is a stored point and does not
        /// follow any object's movement.
        /// </summary>
        public IdlePositionComponent idlePosition { get { return (IdlePositionComponent)GetComponent(GameComponentsLookup.IdlePosition); } }
        public bool hasIdlePosition { get { return HasComponent(GameComponentsLookup.IdlePosition); } }

        /// <summary>
        /// Copies the Vector3 into a new component, so later changes to the caller's variable do
        /// not reach the entity.
        /// </summary>
        public Entity AddIdlePosition(Vector3 newValue) {
            var component = new IdlePositionComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.IdlePosition, component);
        }

        /// <summary>
        /// Installs a new component holding the new point instead of changing the one already
        /// stored.
        /// </summary>
        public Entity ReplaceIdlePosition(Vector3 newValue) {
            var component = new IdlePositionComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.IdlePosition, component);
        }

        /// <summary>
        /// Clears the IdlePosition slot and returns the entity.
        /// </summary>
        public Entity RemoveIdlePosition() {
            return RemoveComponent(GameComponentsLookup.IdlePosition);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherIdlePosition;

    /// <summary>
    /// Matcher built on first access and reused on later reads.
    /// </summary>
    public static IMatcher IdlePosition {
        get {
            if(_matcherIdlePosition == null) _matcherIdlePosition = Matcher.AllOf(GameComponentsLookup.IdlePosition);
            return _matcherIdlePosition;
        }
    }
}
