// Generated for PositionComponent (game context).
using UnityEngine;
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// position.value is a Vector3 read from the component at the Position index.
        /// </summary>
        public PositionComponent position { get { return (PositionComponent)GetComponent(GameComponentsLookup.Position); } }
        public bool hasPosition { get { return HasComponent(GameComponentsLookup.Position); } }

        /// <summary>
        /// Copies the Vector3 into a new component, adds it and returns the entity.
        /// </summary>
        public Entity AddPosition(Vector3 newValue) {
            var component = new PositionComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.Position, component);
        }

        /// <summary>
        /// Each move builds a new component. For example, ReplacePosition(Vector3.up) leaves the
        /// entity holding a component whose value is (0, 1, 0).
        /// </summary>
        public Entity ReplacePosition(Vector3 newValue) {
            var component = new PositionComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.Position, component);
        }

        /// <summary>
        /// Removes the position component and returns the entity.
        /// </summary>
        public Entity RemovePosition() {
            return RemoveComponent(GameComponentsLookup.Position);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherPosition;

    /// <summary>
    /// Matcher built on first access and cached in _matcherPosition.
    /// </summary>
    public static IMatcher Position {
        get {
            if(_matcherPosition == null) _matcherPosition = Matcher.AllOf(GameComponentsLookup.Position);
            return _matcherPosition;
        }
    }
}
