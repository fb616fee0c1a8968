// Generated for ParentEntityIdComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// parentEntityId.value holds a string, the same value type that the EntityId component
        /// stores.
        /// </summary>
        public ParentEntityIdComponent parentEntityId { get { return (ParentEntityIdComponent)GetComponent(GameComponentsLookup.ParentEntityId); } }
        public bool hasParentEntityId { get { return HasComponent(GameComponentsLookup.ParentEntityId); } }

        /// <summary>
        /// Stores the string in a new component at the ParentEntityId index. The string is not
        /// checked here.
        /// </summary>
        public Entity AddParentEntityId(string newValue) {
            var component = new ParentEntityIdComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.ParentEntityId, component);
        }

        /// <summary>
        /// Builds a new component holding the new string and passes it to ReplaceComponent.
        /// </summary>
        public Entity ReplaceParentEntityId(string newValue) {
            var component = new ParentEntityIdComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.ParentEntityId, component);
        }

        /// <summary>
        /// Removes the ParentEntityId slot and returns the entity.
        /// </summary>
        public Entity RemoveParentEntityId() {
            return RemoveComponent(GameComponentsLookup.ParentEntityId);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherParentEntityId;

    /// <summary>
    /// Matcher on the ParentEntityId index, built on first read and cached.
    /// </summary>
    public static IMatcher ParentEntityId {
        get {
            if(_matcherParentEntityId == null) _matcherParentEntityId = Matcher.AllOf(GameComponentsLookup.ParentEntityId);
            return _matcherParentEntityId;
        }
    }
}
