// Generated for MovingPhaseListenerComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// movingPhaseListener.value gives the stored IMovingPhaseListener.
        /// </summary>
        public MovingPhaseListenerComponent movingPhaseListener { get { return (MovingPhaseListenerComponent)GetComponent(GameComponentsLookup.MovingPhaseListener); } }
        public bool hasMovingPhaseListener { get { return HasComponent(GameComponentsLookup.MovingPhaseListener); } }

        /// <summary>
        /// Wraps the listener reference in a new component and adds it at the MovingPhaseListener
        /// index.
        /// </summary>
        public Entity AddMovingPhaseListener(IMovingPhaseListener newValue) {
            var component = new MovingPhaseListenerComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.MovingPhaseListener, component);
        }

        /// <summary>
        /// Swaps in another listener through a freshly built component, leaving the previous
        /// component object as it was.
        /// </summary>
        public Entity ReplaceMovingPhaseListener(IMovingPhaseListener newValue) {
            var component = new MovingPhaseListenerComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.MovingPhaseListener, component);
        }

        /// <summary>
        /// Clears the listener slot and returns the entity for chaining.
        /// </summary>
        public Entity RemoveMovingPhaseListener() {
            return RemoveComponent(GameComponentsLookup.MovingPhaseListener);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherMovingPhaseListener;

    /// <summary>
    /// Matcher for entities that hold a moving-phase listener, created lazily and reused.
    /// </summary>
    public static IMatcher MovingPhaseListener {
        get {
            if(_matcherMovingPhaseListener == null) _matcherMovingPhaseListener = Matcher.AllOf(GameComponentsLookup.MovingPhaseListener);
            return _matcherMovingPhaseListener;
        }
    }
}
