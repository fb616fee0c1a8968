// Generated for TouchStationaryListenerComponent (input context).
using UnityEngine;
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Returns the wrapper around the ITouchStationaryListener, which sits in its value field.
        /// </summary>
        public TouchStationaryListenerComponent touchStationaryListener { get { return (TouchStationaryListenerComponent)GetComponent(InputComponentsLookup.TouchStationaryListener); } }
        public bool hasTouchStationaryListener { get { return HasComponent(InputComponentsLookup.TouchStationaryListener); } }

        /// <summary>
        /// Attaches the listener reference exactly as given; there is no null check here, so a null
        /// listener would be stored like a real one.
        /// </summary>
        public Entity AddTouchStationaryListener(ITouchStationaryListener newValue) {
            var component = new TouchStationaryListenerComponent();
            component.value = newValue;
            return AddComponent(InputComponentsLookup.TouchStationaryListener, component);
        }

        /// <summary>
        /// Swaps in a new component holding the new listener; the component previously attached is
        /// not modified.
        /// </summary>
        public Entity ReplaceTouchStationaryListener(ITouchStationaryListener newValue) {
            var component = new TouchStationaryListenerComponent();
            component.value = newValue;
            return ReplaceComponent(InputComponentsLookup.TouchStationaryListener, component);
        }

        /// <summary>
        /// Removes only the listener component; the listener object is left untouched by this call.
        /// </summary>
        public Entity RemoveTouchStationaryListener() {
            return RemoveComponent(InputComponentsLookup.TouchStationaryListener);
        }
    }
}

public static partial class InputMatcher {

    static IMatcher _matcherTouchStationaryListener;

    public static IMatcher TouchStationaryListener {
        get {
            if(_matcherTouchStationaryListener == null) _matcherTouchStationaryListener = Matcher.AllOf(InputComponentsLookup.TouchStationaryListener);
            // Cached input matcher for entities holding a touch-stationary listener, built the
            // first time it is read.
            return _matcherTouchStationaryListener;
        }
    }
}
