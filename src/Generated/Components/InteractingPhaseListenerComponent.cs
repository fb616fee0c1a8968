// Generated for InteractingPhaseListenerComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Exposes the stored component, whose value field holds the IInteractingPhaseListener.
        /// </summary>
        public InteractingPhaseListenerComponent interactingPhaseListener { get { return (InteractingPhaseListenerComponent)GetComponent(GameComponentsLookup.InteractingPhaseListener); } }
        /// <summary>
        /// Check this before reading interactingPhaseListener, which casts whatever GetComponent
        /// returns.
        /// </summary>
        public bool hasInteractingPhaseListener { get { return HasComponent(GameComponentsLookup.InteractingPhaseListener); } }

        /// <summary>
        /// Builds a new component around the listener and adds it at the InteractingPhaseListener
        /// index.
        /// </summary>
        public Entity AddInteractingPhaseListener(IInteractingPhaseListener newValue) {
            var component = new InteractingPhaseListenerComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.InteractingPhaseListener, component);
        }

        /// <summary>
        /// Replacing creates another component instead of editing the current one, so the old
        /// component object still refers to the previous listener.
        /// </summary>
        public Entity ReplaceInteractingPhaseListener(IInteractingPhaseListener newValue) {
            var component = new InteractingPhaseListenerComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.InteractingPhaseListener, component);
        }

        /// <summary>
        /// Clears the listener slot and returns the entity.
        /// </summary>
        public Entity RemoveInteractingPhaseListener() {
            return RemoveComponent(GameComponentsLookup.InteractingPhaseListener);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherInteractingPhaseListener;

    /// <summary>
    /// Matcher for entities carrying this listener, created lazily on first use.
    /// </summary>
    public static IMatcher InteractingPhaseListener {
        get {
            if(_matcherInteractingPhaseListener == null) _matcherInteractingPhaseListener = Matcher.AllOf(GameComponentsLookup.InteractingPhaseListener);
            return _matcherInteractingPhaseListener;
        }
    }
}
