// Generated for TargetEntityIdComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Casts the stored component, so confirm hasTargetEntityId first.
        /// </summary>
        public TargetEntityIdComponent targetEntityId { get { return (TargetEntityIdComponent)GetComponent(GameComponentsLookup.TargetEntityId); } }
        public bool hasTargetEntityId { get { return HasComponent(GameComponentsLookup.TargetEntityId); } }

        /// <summary>
        /// Stores the id string exactly as given; no check is made here that any entity has that
        /// id, or that it is non-empty.
        /// </summary>
        public Entity AddTargetEntityId(string newValue) {
            var component = new TargetEntityIdComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.TargetEntityId, component);
        }

        /// <summary>
        /// A new component object is created for each replace, so the old id stays unchanged in any
        /// earlier reference to the prior component.
        /// </summary>
        public Entity ReplaceTargetEntityId(string newValue) {
            var component = new TargetEntityIdComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.TargetEntityId, component);
        }

        /// <summary>
        /// Removes the id component by index from this entity.
        /// </summary>
        public Entity RemoveTargetEntityId() {
            return RemoveComponent(GameComponentsLookup.TargetEntityId);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherTargetEntityId;

    public static IMatcher TargetEntityId {
        get {
            // Matcher for entities carrying a target id, created lazily and cached.
            if(_matcherTargetEntityId == null) _matcherTargetEntityId = Matcher.AllOf(GameComponentsLookup.TargetEntityId);
            return _matcherTargetEntityId;
        }
    }
}
