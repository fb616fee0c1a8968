// Generated for InteractingPhaseComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// One static instance shared by all entities flagged as being in the interacting phase.
        /// </summary>
        static readonly InteractingPhaseComponent interactingPhaseComponent = new InteractingPhaseComponent();

        public bool isInteractingPhase {
            get { return HasComponent(GameComponentsLookup.InteractingPhase); }
            set {
                // Checking isInteractingPhase first prevents adding the same component twice and
                // removing one that is not there.
                if(value != isInteractingPhase) {
                    if(value) AddComponent(GameComponentsLookup.InteractingPhase, interactingPhaseComponent);
                    else RemoveComponent(GameComponentsLookup.InteractingPhase);
                }
            }
        }

        /// <summary>
        /// Has the same effect as assigning isInteractingPhase, but returns the entity so calls can
        /// be chained.
        /// </summary>
        public Entity IsInteractingPhase(bool value) {
            isInteractingPhase = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherInteractingPhase;

    /// <summary>
    /// Matcher on the InteractingPhase index, assigned once into _matcherInteractingPhase and
    /// reused after that.
    /// </summary>
    public static IMatcher InteractingPhase {
        get {
            if(_matcherInteractingPhase == null) _matcherInteractingPhase = Matcher.AllOf(GameComponentsLookup.InteractingPhase);
            return _matcherInteractingPhase;
        }
    }
}
