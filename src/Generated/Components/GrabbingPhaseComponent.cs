// Generated for GrabbingPhaseComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// One static marker object serves every entity in the grabbing phase.
        /// </summary>
        static readonly GrabbingPhaseComponent grabbingPhaseComponent = new GrabbingPhaseComponent();

        public bool isGrabbingPhase {
            get { return HasComponent(GameComponentsLookup.GrabbingPhase); }
            set {
                // Guarding on the current value avoids adding a component the entity already has,
                // or removing one it lacks.
                if(value != isGrabbingPhase) {
                    if(value) AddComponent(GameComponentsLookup.GrabbingPhase, grabbingPhaseComponent);
                    else RemoveComponent(GameComponentsLookup.GrabbingPhase);
                }
            }
        }

        /// <summary>
        /// Sets the flag and returns this, so calls such as IsGrabbingPhase(true).IsGrabbed(false)
        /// can be chained.
        /// </summary>
        public Entity IsGrabbingPhase(bool value) {
            isGrabbingPhase = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherGrabbingPhase;

    /// <summary>
    /// The matcher is created on first read and stored in _matcherGrabbingPhase.
    /// </summary>
    public static IMatcher GrabbingPhase {
        get {
            if(_matcherGrabbingPhase == null) _matcherGrabbingPhase = Matcher.AllOf(GameComponentsLookup.GrabbingPhase);
            return _matcherGrabbingPhase;
        }
    }
}
