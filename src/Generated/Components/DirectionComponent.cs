// Generated for DirectionComponent (game context).
using UnityEngine;
using Entitas;

namespace Entitas {

    public partial class Entity {

        public DirectionComponent direction { get { return (DirectionComponent)GetComponent(GameComponentsLookup.Direction); } }
        public bool hasDirection { get { return HasComponent(GameComponentsLookup.Direction); } }

        /// <summary>
        /// The Vector3 is a struct, so the component holds its own copy and later changes to the
        /// caller's vector do not reach it.
        /// </summary>
        public Entity AddDirection(Vector3 newValue) {
            var component = new DirectionComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.Direction, component);
        }

        /// <summary>
        /// Replace builds a new component around the new vector rather than changing the old one in
        /// place.
        /// </summary>
        public Entity ReplaceDirection(Vector3 newValue) {
            var component = new DirectionComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.Direction, component);
        }

        /// <summary>
        /// After removal, hasDirection is false.
        /// </summary>
        public Entity RemoveDirection() {
            return RemoveComponent(GameComponentsLookup.Direction);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherDirection;

    public static IMatcher Direction {
        get {
            // Built on the first read and cached, so all later reads share one matcher.
            if(_matcherDirection == null) _matcherDirection = Matcher.AllOf(GameComponentsLookup.Direction);
            return _matcherDirection;
        }
    }
}
