// Generated for TouchMovedComponent (input context).
using UnityEngine;
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Casts the TouchMoved slot of this input entity, so check hasTouchMoved first.
        /// </summary>
        public TouchMovedComponent touchMoved { get { return (TouchMovedComponent)GetComponent(InputComponentsLookup.TouchMoved); } }
        public bool hasTouchMoved { get { return HasComponent(InputComponentsLookup.TouchMoved); } }

        /// <summary>
        /// The Vector2 position is copied at this call into a newly made component.
        /// </summary>
        public Entity AddTouchMoved(Vector2 newValue) {
            var component = new TouchMovedComponent();
            component.value = newValue;
            return AddComponent(InputComponentsLookup.TouchMoved, component);
        }

        /// <summary>
        /// Replaces with a fresh component each time, so repeated moves never alter a component
        /// already handed out.
        /// </summary>
        public Entity ReplaceTouchMoved(Vector2 newValue) {
            var component = new TouchMovedComponent();
            component.value = newValue;
            return ReplaceComponent(InputComponentsLookup.TouchMoved, component);
        }

        /// <summary>
        /// Removes the moved-touch component by its input index.
        /// </summary>
        public Entity RemoveTouchMoved() {
            return RemoveComponent(InputComponentsLookup.TouchMoved);
        }
    }
}

public static partial class InputMatcher {

    static IMatcher _matcherTouchMoved;

    public static IMatcher TouchMoved {
        get {
            if(_matcherTouchMoved == null) _matcherTouchMoved = Matcher.AllOf(InputComponentsLookup.TouchMoved);
            // Input matcher, lazily built and reused for each later access.
            return _matcherTouchMoved;
        }
    }
}
