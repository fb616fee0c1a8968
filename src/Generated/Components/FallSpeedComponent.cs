// Generated for FallSpeedComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Read fallSpeed.value for the float. The cast expects the slot at the FallSpeed index to
        /// hold a FallSpeedComponent.
        /// </summary>
        public FallSpeedComponent fallSpeed { get { return (FallSpeedComponent)GetComponent(GameComponentsLookup.FallSpeed); } }
        public bool hasFallSpeed { get { return HasComponent(GameComponentsLookup.FallSpeed); } }

        /// <summary>
        /// Stores the float in a new component and adds it under FallSpeed. ReplaceFallSpeed below
        /// is the path for changing a value already set.
        /// </summary>
        public Entity AddFallSpeed(float newValue) {
            var component = new FallSpeedComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.FallSpeed, component);
        }

        /// <summary>
        /// Each speed change allocates a new component. For example, ReplaceFallSpeed(2.5f) then
        /// ReplaceFallSpeed(3f) leaves the entity holding a second instance whose value is 3.
        /// </summary>
        public Entity ReplaceFallSpeed(float newValue) {
            var component = new FallSpeedComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.FallSpeed, component);
        }

        /// <summary>
        /// Clears the slot at the FallSpeed index and returns the entity.
        /// </summary>
        public Entity RemoveFallSpeed() {
            return RemoveComponent(GameComponentsLookup.FallSpeed);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherFallSpeed;

    public static IMatcher FallSpeed {
        get {
            if(_matcherFallSpeed == null) _matcherFallSpeed = Matcher.AllOf(GameComponentsLookup.FallSpeed);
            return _matcherFallSpeed;
        }
    }
}
