// Generated for GrabbingPositionComponent (game context).
using UnityEngine;
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// The component holds a UnityEngine Transform reference. grabbingPosition.value therefore
        /// reflects that object's current state rather than a stored snapshot.
        /// </summary>
        public GrabbingPositionComponent grabbingPosition { get { return (GrabbingPositionComponent)GetComponent(GameComponentsLookup.GrabbingPosition); } }
        public bool hasGrabbingPosition { get { return HasComponent(GameComponentsLookup.GrabbingPosition); } }

        /// <summary>
        /// Stores the Transform reference in a new component. Later movement of that Transform
        /// shows up here without another call.
        /// </summary>
        public Entity AddGrabbingPosition(Transform newValue) {
            var component = new GrabbingPositionComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.GrabbingPosition, component);
        }

        /// <summary>
        /// Use this to point the entity at a different Transform. It installs a new component
        /// object rather than editing the old one.
        /// </summary>
        public Entity ReplaceGrabbingPosition(Transform newValue) {
            var component = new GrabbingPositionComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.GrabbingPosition, component);
        }

        public Entity RemoveGrabbingPosition() {
            return RemoveComponent(GameComponentsLookup.GrabbingPosition);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherGrabbingPosition;

    /// <summary>
    /// Matcher for the GrabbingPosition index, built lazily and cached.
    /// </summary>
    public static IMatcher GrabbingPosition {
        get {
            if(_matcherGrabbingPosition == null) _matcherGrabbingPosition = Matcher.AllOf(GameComponentsLookup.GrabbingPosition);
            return _matcherGrabbingPosition;
        }
    }
}
