// Generated for MovingPhaseComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// One shared marker instance for all entities in the moving phase.
        /// </summary>
        static readonly MovingPhaseComponent movingPhaseComponent = new MovingPhaseComponent();

        public bool isMovingPhase {
            get { return HasComponent(GameComponentsLookup.MovingPhase); }
            set {
                // The current flag is compared first, so only a real change adds or removes the
                // component. Repeating the same value has no effect.
                if(value != isMovingPhase) {
                    if(value) AddComponent(GameComponentsLookup.MovingPhase, movingPhaseComponent);
                    else RemoveComponent(GameComponentsLookup.MovingPhase);
                }
            }
        }

        /// <summary>
        /// The setter in method form, returning this so calls can be chained.
        /// </summary>
        public Entity IsMovingPhase(bool value) {
            isMovingPhase = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherMovingPhase;

    /// <summary>
    /// Cached AllOf matcher on the MovingPhase index.
    /// </summary>
    public static IMatcher MovingPhase {
        get {
            if(_matcherMovingPhase == null) _matcherMovingPhase = Matcher.AllOf(GameComponentsLookup.MovingPhase);
            return _matcherMovingPhase;
        }
    }
}
