// Generated for FallingPhaseListenerComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// The stored listener is reached through fallingPhaseListener.value.
        /// </summary>
        public FallingPhaseListenerComponent fallingPhaseListener { get { return (FallingPhaseListenerComponent)GetComponent(GameComponentsLookup.FallingPhaseListener); } }
        public bool hasFallingPhaseListener { get { return HasComponent(GameComponentsLookup.FallingPhaseListener); } }

        /// <summary>
        /// Wraps the given IFallingPhaseListener in a new component by assigning the reference
        /// as-is to value, then adds it under the FallingPhaseListener index.
        /// </summary>
        public Entity AddFallingPhaseListener(IFallingPhaseListener newValue) {
            var component = new FallingPhaseListenerComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.FallingPhaseListener, component);
        }

        /// <summary>
        /// Swapping in another listener goes through ReplaceComponent with a freshly built
        /// component, so the earlier component object is left untouched.
        /// </summary>
        public Entity ReplaceFallingPhaseListener(IFallingPhaseListener newValue) {
            var component = new FallingPhaseListenerComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.FallingPhaseListener, component);
        }

        /// <summary>
        /// Clears the FallingPhaseListener slot and returns the entity for chaining.
        /// </summary>
        public Entity RemoveFallingPhaseListener() {
            return RemoveComponent(GameComponentsLookup.FallingPhaseListener);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherFallingPhaseListener;

    /// <summary>
    /// Matcher for entities that hold a falling-phase listener, created on first use and reused
    /// afterwards.
    /// </summary>
    public static IMatcher FallingPhaseListener {
        get {
            if(_matcherFallingPhaseListener == null) _matcherFallingPhaseListener = Matcher.AllOf(GameComponentsLookup.FallingPhaseListener);
            return _matcherFallingPhaseListener;
        }
    }
}
