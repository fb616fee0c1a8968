// Generated for TouchEndedComponent (input context).
using UnityEngine;
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Reads by the input-context index for TouchEnded; check hasTouchEnded before use.
        /// </summary>
        public TouchEndedComponent touchEnded { get { return (TouchEndedComponent)GetComponent(InputComponentsLookup.TouchEnded); } }
        public bool hasTouchEnded { get { return HasComponent(InputComponentsLookup.TouchEnded); } }

        /// <summary>
        /// Copies the Vector2 end position into a new component and returns the entity.
        /// </summary>
        public Entity AddTouchEnded(Vector2 newValue) {
            var component = new TouchEndedComponent();
            component.value = newValue;
            return AddComponent(InputComponentsLookup.TouchEnded, component);
        }

        /// <summary>
        /// Replacing stores a new component rather than writing into the attached one, so earlier
        /// references keep the old position.
        /// </summary>
        public Entity ReplaceTouchEnded(Vector2 newValue) {
            var component = new TouchEndedComponent();
            component.value = newValue;
            return ReplaceComponent(InputComponentsLookup.TouchEnded, component);
        }

        /// <summary>
        /// Detaches the TouchEnded component by index.
        /// </summary>
        public Entity RemoveTouchEnded() {
            return RemoveComponent(InputComponentsLookup.TouchEnded);
        }
    }
}

public static partial class InputMatcher {

    static IMatcher _matcherTouchEnded;

    public static IMatcher TouchEnded {
        get {
            if(_matcherTouchEnded == null) _matcherTouchEnded = Matcher.AllOf(InputComponentsLookup.TouchEnded);
            // Lazily created input matcher, reused after the first read.
            return _matcherTouchEnded;
        }
    }
}
