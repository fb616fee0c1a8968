// Generated for FallingPhaseComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// A single shared marker instance is used whenever an entity enters the falling phase.
        /// </summary>
        static readonly FallingPhaseComponent fallingPhaseComponent = new FallingPhaseComponent();

        public bool isFallingPhase {
            get { return HasComponent(GameComponentsLookup.FallingPhase); }
            set {
                // The guard makes the setter idempotent. Repeated true leaves one component, and
                // repeated false never removes a missing one.
                if(value != isFallingPhase) {
                    if(value) AddComponent(GameComponentsLookup.FallingPhase, fallingPhaseComponent);
                    else RemoveComponent(GameComponentsLookup.FallingPhase);
                }
            }
        }

        public Entity IsFallingPhase(bool value) {
            isFallingPhase = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherFallingPhase;

    /// <summary>
    /// Matches entities that carry the falling-phase marker. The matcher is built on first use and
    /// cached in _matcherFallingPhase.
    /// </summary>
    public static IMatcher FallingPhase {
        get {
            if(_matcherFallingPhase == null) _matcherFallingPhase = Matcher.AllOf(GameComponentsLookup.FallingPhase);
            return _matcherFallingPhase;
        }
    }
}
