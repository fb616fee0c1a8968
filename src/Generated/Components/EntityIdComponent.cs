// Generated for EntityIdComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Casts the stored component back to its concrete type. Use hasEntityId to find out
        /// whether one is present before reading it.
        /// </summary>
        public EntityIdComponent entityId { get { return (EntityIdComponent)GetComponent(GameComponentsLookup.EntityId); } }
        public bool hasEntityId { get { return HasComponent(GameComponentsLookup.EntityId); } }

        /// <summary>
        /// Builds a fresh component holding the string, adds it under the EntityId index and
        /// returns the entity for chaining.
        /// </summary>
        public Entity AddEntityId(string newValue) {
            var component = new EntityIdComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.EntityId, component);
        }

        /// <summary>
        /// Builds a new component instead of changing the stored one, so any reference to the
        /// previous component keeps its old string.
        /// </summary>
        public Entity ReplaceEntityId(string newValue) {
            var component = new EntityIdComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.EntityId, component);
        }

        public Entity RemoveEntityId() {
            return RemoveComponent(GameComponentsLookup.EntityId);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherEntityId;

    public static IMatcher EntityId {
        get {
            if(_matcherEntityId == null) _matcherEntityId = Matcher.AllOf(GameComponentsLookup.EntityId);
            return _matcherEntityId;
        }
    }
}
