// Generated for TouchStationaryComponent (input context).
using UnityEngine;
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Casts the component in the TouchStationary slot; confirm hasTouchStationary before
        /// reading it.
        /// </summary>
        public TouchStationaryComponent touchStationary { get { return (TouchStationaryComponent)GetComponent(InputComponentsLookup.TouchStationary); } }
        public bool hasTouchStationary { get { return HasComponent(InputComponentsLookup.TouchStationary); } }

        /// <summary>
        /// Copies the Vector2 position into a new component, since Vector2 is a struct, and returns
        /// the entity for chaining.
        /// </summary>
        public Entity AddTouchStationary(Vector2 newValue) {
            var component = new TouchStationaryComponent();
            component.value = newValue;
            return AddComponent(InputComponentsLookup.TouchStationary, component);
        }

        /// <summary>
        /// Each replace builds a fresh component with the new position instead of editing the
        /// current one, so held references see the old value.
        /// </summary>
        public Entity ReplaceTouchStationary(Vector2 newValue) {
            var component = new TouchStationaryComponent();
            component.value = newValue;
            return ReplaceComponent(InputComponentsLookup.TouchStationary, component);
        }

        /// <summary>
        /// Removes the stationary-touch component by its input-context index.
        /// </summary>
        public Entity RemoveTouchStationary() {
            return RemoveComponent(InputComponentsLookup.TouchStationary);
        }
    }
}

public static partial class InputMatcher {

    static IMatcher _matcherTouchStationary;

    public static IMatcher TouchStationary {
        get {
            if(_matcherTouchStationary == null) _matcherTouchStationary = Matcher.AllOf(InputComponentsLookup.TouchStationary);
            // Built from the input lookup index on first access, then returned from the static
            // cache.
            return _matcherTouchStationary;
        }
    }
}
