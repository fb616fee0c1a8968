// Generated for TouchEndedListenerComponent (input context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Returns the wrapper; the ITouchEndedListener itself is in its value field.
        /// </summary>
        public TouchEndedListenerComponent touchEndedListener { get { return (TouchEndedListenerComponent)GetComponent(InputComponentsLookup.TouchEndedListener); } }
        public bool hasTouchEndedListener { get { return HasComponent(InputComponentsLookup.TouchEndedListener); } }

        /// <summary>
        /// Attaches the given listener reference unchanged; no null check is made here, so a null
        /// listener is stored like any other.
        /// </summary>
        public Entity AddTouchEndedListener(ITouchEndedListener newValue) {
            var component = new TouchEndedListenerComponent();
            component.value = newValue;
            return AddComponent(InputComponentsLookup.TouchEndedListener, component);
        }

        /// <summary>
        /// Puts the new listener in a fresh component, so the previously attached component is
        /// never mutated.
        /// </summary>
        public Entity ReplaceTouchEndedListener(ITouchEndedListener newValue) {
            var component = new TouchEndedListenerComponent();
            component.value = newValue;
            return ReplaceComponent(InputComponentsLookup.TouchEndedListener, component);
        }

        /// <summary>
        /// Removes the listener component; the listener object is not touched by this call.
        /// </summary>
        public Entity RemoveTouchEndedListener() {
            return RemoveComponent(InputComponentsLookup.TouchEndedListener);
        }
    }
}

public static partial class InputMatcher {

    static IMatcher _matcherTouchEndedListener;

    public static IMatcher TouchEndedListener {
        get {
            if(_matcherTouchEndedListener == null) _matcherTouchEndedListener = Matcher.AllOf(InputComponentsLookup.TouchEndedListener);
            // Matcher for input entities holding a touch-ended listener, built once and cached.
            return _matcherTouchEndedListener;
        }
    }
}
