// Generated for GrabbingPhaseListenerComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Read the listener through grabbingPhaseListener.value, after checking
        /// hasGrabbingPhaseListener.
        /// </summary>
        public GrabbingPhaseListenerComponent grabbingPhaseListener { get { return (GrabbingPhaseListenerComponent)GetComponent(GameComponentsLookup.GrabbingPhaseListener); } }
        public bool hasGrabbingPhaseListener { get { return HasComponent(GameComponentsLookup.GrabbingPhaseListener); } }

        /// <summary>
        /// Wraps the IGrabbingPhaseListener in a new component, adds it under the
        /// GrabbingPhaseListener index and returns the entity.
        /// </summary>
        public Entity AddGrabbingPhaseListener(IGrabbingPhaseListener newValue) {
            var component = new GrabbingPhaseListenerComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.GrabbingPhaseListener, component);
        }

        /// <summary>
        /// Swaps the listener by installing a freshly built component, so the previous component
        /// object still holds its old listener.
        /// </summary>
        public Entity ReplaceGrabbingPhaseListener(IGrabbingPhaseListener newValue) {
            var component = new GrabbingPhaseListenerComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.GrabbingPhaseListener, component);
        }

        /// <summary>
        /// Returns the entity after clearing the slot, so removals can be chained.
        /// </summary>
        public Entity RemoveGrabbingPhaseListener() {
            return RemoveComponent(GameComponentsLookup.GrabbingPhaseListener);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherGrabbingPhaseListener;

    /// <summary>
    /// Matcher selecting entities that hold a grabbing-phase listener, built once on first use.
    /// </summary>
    public static IMatcher GrabbingPhaseListener {
        get {
            if(_matcherGrabbingPhaseListener == null) _matcherGrabbingPhaseListener = Matcher.AllOf(GameComponentsLookup.GrabbingPhaseListener);
            return _matcherGrabbingPhaseListener;
        }
    }
}
