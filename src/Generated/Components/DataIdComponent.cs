// Generated for DataIdComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        public DataIdComponent dataId { get { return (DataIdComponent)GetComponent(GameComponentsLookup.DataId); } }
        public bool hasDataId { get { return HasComponent(GameComponentsLookup.DataId); } }

        /// <summary>
        /// Stores the catalogue id string as given; Add expects the entity not to carry a DataId
        /// yet, while Replace below sets it whether or not it does.
        /// </summary>
        public Entity AddDataId(string newValue) {
            var component = new DataIdComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.DataId, component);
        }

        /// <summary>
        /// Each replace allocates a new DataIdComponent holding the new id.
        /// </summary>
        public Entity ReplaceDataId(string newValue) {
            var component = new DataIdComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.DataId, component);
        }

        public Entity RemoveDataId() {
            return RemoveComponent(GameComponentsLookup.DataId);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherDataId;

    public static IMatcher DataId {
        get {
            // Built once and then reused, so every group asking for DataId gets the same matcher.
            if(_matcherDataId == null) _matcherDataId = Matcher.AllOf(GameComponentsLookup.DataId);
            return _matcherDataId;
        }
    }
}
