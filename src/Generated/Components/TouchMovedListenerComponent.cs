// Generated for TouchMovedListenerComponent (input context).
using UnityEngine;
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Gives the component wrapper whose value field is the ITouchMovedListener.
        /// </summary>
        public TouchMovedListenerComponent touchMovedListener { get { return (TouchMovedListenerComponent)GetComponent(InputComponentsLookup.TouchMovedListener); } }
        public bool hasTouchMovedListener { get { return HasComponent(InputComponentsLookup.TouchMovedListener); } }

        /// <summary>
        /// Stores the listener reference as passed; nothing here rejects null or checks for
        /// duplicate listeners across entities.
        /// </summary>
        public Entity AddTouchMovedListener(ITouchMovedListener newValue) {
            var component = new TouchMovedListenerComponent();
            component.value = newValue;
            return AddComponent(InputComponentsLookup.TouchMovedListener, component);
        }

        /// <summary>
        /// Wraps the replacement listener in a new component, leaving the old component object
        /// unchanged.
        /// </summary>
        public Entity ReplaceTouchMovedListener(ITouchMovedListener newValue) {
            var component = new TouchMovedListenerComponent();
            component.value = newValue;
            return ReplaceComponent(InputComponentsLookup.TouchMovedListener, component);
        }

        /// <summary>
        /// Detaches the listener component; the listener itself lives on and is not notified by
        /// this call.
        /// </summary>
        public Entity RemoveTouchMovedListener() {
            return RemoveComponent(InputComponentsLookup.TouchMovedListener);
        }
    }
}

public static partial class InputMatcher {

    static IMatcher _matcherTouchMovedListener;

    public static IMatcher TouchMovedListener {
        get {
            // Cached matcher for input entities holding a touch-moved listener.
            if(_matcherTouchMovedListener == null) _matcherTouchMovedListener = Matcher.AllOf(InputComponentsLookup.TouchMovedListener);
            return _matcherTouchMovedListener;
        }
    }
}
