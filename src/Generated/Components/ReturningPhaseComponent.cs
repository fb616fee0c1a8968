// Generated for ReturningPhaseComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Shared by every entity flagged ReturningPhase; the flag is read from whether the
        /// component is present, not from its contents.
        /// </summary>
        static readonly ReturningPhaseComponent returningPhaseComponent = new ReturningPhaseComponent();

        public bool isReturningPhase {
            get { return HasComponent(GameComponentsLookup.ReturningPhase); }
            set {
                // Skips the call when the requested state already holds, so setting true twice
                // adds the component only once.
                if(value != isReturningPhase) {
                    if(value) AddComponent(GameComponentsLookup.ReturningPhase, returningPhaseComponent);
                    else RemoveComponent(GameComponentsLookup.ReturningPhase);
                }
            }
        }

        public Entity IsReturningPhase(bool value) {
            isReturningPhase = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherReturningPhase;

    public static IMatcher ReturningPhase {
        get {
            // Selects all entities carrying the flag; it is built once, then reused from the
            // static field.
            if(_matcherReturningPhase == null) _matcherReturningPhase = Matcher.AllOf(GameComponentsLookup.ReturningPhase);
            return _matcherReturningPhase;
        }
    }
}
