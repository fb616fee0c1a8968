// Generated for ReturningPhaseListenerComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Gives the component wrapper; the listener object itself is in its value field.
        /// </summary>
        public ReturningPhaseListenerComponent returningPhaseListener { get { return (ReturningPhaseListenerComponent)GetComponent(GameComponentsLookup.ReturningPhaseListener); } }
        public bool hasReturningPhaseListener { get { return HasComponent(GameComponentsLookup.ReturningPhaseListener); } }

        /// <summary>
        /// Stores the given listener reference as is, with no null check here, so a null listener
        /// would be attached like any other.
        /// </summary>
        public Entity AddReturningPhaseListener(IReturningPhaseListener newValue) {
            var component = new ReturningPhaseListenerComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.ReturningPhaseListener, component);
        }

        /// <summary>
        /// Wraps the new listener in a fresh component object, so swapping listeners never mutates
        /// the component that was attached before.
        /// </summary>
        public Entity ReplaceReturningPhaseListener(IReturningPhaseListener newValue) {
            var component = new ReturningPhaseListenerComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.ReturningPhaseListener, component);
        }

        /// <summary>
        /// Detaches the component by its lookup index; this call does nothing to the listener
        /// object itself.
        /// </summary>
        public Entity RemoveReturningPhaseListener() {
            return RemoveComponent(GameComponentsLookup.ReturningPhaseListener);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherReturningPhaseListener;

    public static IMatcher ReturningPhaseListener {
        get {
            // Lazily built and cached; it matches entities that hold a ReturningPhase listener.
            if(_matcherReturningPhaseListener == null) _matcherReturningPhaseListener = Matcher.AllOf(GameComponentsLookup.ReturningPhaseListener);
            return _matcherReturningPhaseListener;
        }
    }
}
