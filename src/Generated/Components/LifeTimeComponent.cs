// Generated for LifeTimeComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// lifeTime.value is the stored float, read from the component that GetComponent returns
        /// for the LifeTime index, cast to its type.
        /// </summary>
        public LifeTimeComponent lifeTime { get { return (LifeTimeComponent)GetComponent(GameComponentsLookup.LifeTime); } }
        public bool hasLifeTime { get { return HasComponent(GameComponentsLookup.LifeTime); } }

        /// <summary>
        /// Puts the float in a new component, adds it under LifeTime and returns the entity.
        /// </summary>
        public Entity AddLifeTime(float newValue) {
            var component = new LifeTimeComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.LifeTime, component);
        }

        /// <summary>
        /// Each update allocates a fresh component. For example, ReplaceLifeTime(1.5f) followed by
        /// ReplaceLifeTime(1.0f) leaves the entity with a component holding 1.0.
        /// </summary>
        public Entity ReplaceLifeTime(float newValue) {
            var component = new LifeTimeComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.LifeTime, component);
        }

        /// <summary>
        /// Drops the LifeTime slot and returns the entity for chaining.
        /// </summary>
        public Entity RemoveLifeTime() {
            return RemoveComponent(GameComponentsLookup.LifeTime);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherLifeTime;

    public static IMatcher LifeTime {
        get {
            if(_matcherLifeTime == null) _matcherLifeTime = Matcher.AllOf(GameComponentsLookup.LifeTime);
            return _matcherLifeTime;
        }
    }
}
