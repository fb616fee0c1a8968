// Generated for MoveSpeedComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// moveSpeed.value holds the float. hasMoveSpeed reports whether the component is present
        /// without any cast.
        /// </summary>
        public MoveSpeedComponent moveSpeed { get { return (MoveSpeedComponent)GetComponent(GameComponentsLookup.MoveSpeed); } }
        public bool hasMoveSpeed { get { return HasComponent(GameComponentsLookup.MoveSpeed); } }

        /// <summary>
        /// Wraps the speed in a new component and adds it under the MoveSpeed index.
        /// </summary>
        public Entity AddMoveSpeed(float newValue) {
            var component = new MoveSpeedComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.MoveSpeed, component);
        }

        /// <summary>
        /// Installs a new component for every change instead of writing into the current one. After
        /// ReplaceMoveSpeed(4f), earlier component objects keep their old values.
        /// </summary>
        public Entity ReplaceMoveSpeed(float newValue) {
            var component = new MoveSpeedComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.MoveSpeed, component);
        }

        /// <summary>
        /// Removes the speed component and returns the entity.
        /// </summary>
        public Entity RemoveMoveSpeed() {
            return RemoveComponent(GameComponentsLookup.MoveSpeed);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherMoveSpeed;

    /// <summary>
    /// Matcher created on first use and kept in _matcherMoveSpeed.
    /// </summary>
    public static IMatcher MoveSpeed {
        get {
            if(_matcherMoveSpeed == null) _matcherMoveSpeed = Matcher.AllOf(GameComponentsLookup.MoveSpeed);
            return _matcherMoveSpeed;
        }
    }
}
