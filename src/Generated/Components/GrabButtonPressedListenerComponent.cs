// Generated for GrabButtonPressedListenerComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Reads the stored listener, typed IGrabButtonPressed, through
        /// grabButtonPressedListener.value.
        /// </summary>
        public GrabButtonPressedListenerComponent grabButtonPressedListener { get { return (GrabButtonPressedListenerComponent)GetComponent(GameComponentsLookup.GrabButtonPressedListener); } }
        public bool hasGrabButtonPressedListener { get { return HasComponent(GameComponentsLookup.GrabButtonPressedListener); } }

        /// <summary>
        /// Accepts an IGrabButtonPressed and stores it in a new component under the game-side
        /// GrabButtonPressedListener index.
        /// </summary>
        public Entity AddGrabButtonPressedListener(IGrabButtonPressed newValue) {
            var component = new GrabButtonPressedListenerComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.GrabButtonPressedListener, component);
        }

        /// <summary>
        /// A new component is built on every call, so replacing the listener never changes the
        /// component object held before.
        /// </summary>
        public Entity ReplaceGrabButtonPressedListener(IGrabButtonPressed newValue) {
            var component = new GrabButtonPressedListenerComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.GrabButtonPressedListener, component);
        }

        /// <summary>
        /// Removes only this listener component. The isGrabButtonPressed flag, which uses a
        /// different index, is not affected.
        /// </summary>
        public Entity RemoveGrabButtonPressedListener() {
            return RemoveComponent(GameComponentsLookup.GrabButtonPressedListener);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherGrabButtonPressedListener;

    /// <summary>
    /// Matcher for entities that hold this listener, created once and reused.
    /// </summary>
    public static IMatcher GrabButtonPressedListener {
        get {
            if(_matcherGrabButtonPressedListener == null) _matcherGrabButtonPressedListener = Matcher.AllOf(GameComponentsLookup.GrabButtonPressedListener);
            return _matcherGrabButtonPressedListener;
        }
    }
}
