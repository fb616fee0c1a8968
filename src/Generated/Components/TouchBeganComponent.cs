// Generated for TouchBeganComponent (input context).
using UnityEngine;
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Uses the input-context index; cast it only after hasTouchBegan confirms the component is
        /// present.
        /// </summary>
        public TouchBeganComponent touchBegan { get { return (TouchBeganComponent)GetComponent(InputComponentsLookup.TouchBegan); } }
        public bool hasTouchBegan { get { return HasComponent(InputComponentsLookup.TouchBegan); } }

        /// <summary>
        /// Vector2 is a struct, so the touch position is copied into the component at this call.
        /// </summary>
        public Entity AddTouchBegan(Vector2 newValue) {
            var component = new TouchBeganComponent();
            component.value = newValue;
            return AddComponent(InputComponentsLookup.TouchBegan, component);
        }

        /// <summary>
        /// Each replace allocates a new component holding the new position; the old component
        /// object is left as it was.
        /// </summary>
        public Entity ReplaceTouchBegan(Vector2 newValue) {
            var component = new TouchBeganComponent();
            component.value = newValue;
            return ReplaceComponent(InputComponentsLookup.TouchBegan, component);
        }

        /// <summary>
        /// Removes the TouchBegan component from this input entity.
        /// </summary>
        public Entity RemoveTouchBegan() {
            return RemoveComponent(InputComponentsLookup.TouchBegan);
        }
    }
}

public static partial class InputMatcher {

    static IMatcher _matcherTouchBegan;

    public static IMatcher TouchBegan {
        get {
            if(_matcherTouchBegan == null) _matcherTouchBegan = Matcher.AllOf(InputComponentsLookup.TouchBegan);
            // Input matcher for entities with a TouchBegan position, built once then cached.
            return _matcherTouchBegan;
        }
    }
}
