// Generated for PrefabNameComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Casts whatever sits in the PrefabName slot, so check hasPrefabName first rather than
        /// rely on this getter when the component may be absent.
        /// </summary>
        public PrefabNameComponent prefabName { get { return (PrefabNameComponent)GetComponent(GameComponentsLookup.PrefabName); } }
        public bool hasPrefabName { get { return HasComponent(GameComponentsLookup.PrefabName); } }

        /// <summary>
        /// Wraps the string in a fresh component and passes it through unchanged, null or empty
        /// included, then returns the entity so calls can be chained.
        /// </summary>
        public Entity AddPrefabName(string newValue) {
            var component = new PrefabNameComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.PrefabName, component);
        }

        /// <summary>
        /// Builds a new component instead of editing the attached one, so code still holding the
        /// old component keeps seeing the old name.
        /// </summary>
        public Entity ReplacePrefabName(string newValue) {
            var component = new PrefabNameComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.PrefabName, component);
        }

        public Entity RemovePrefabName() {
            return RemoveComponent(GameComponentsLookup.PrefabName);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherPrefabName;

    public static IMatcher PrefabName {
        get {
            // Created on first access and cached in the static field, so every later read returns
            // the same matcher object.
            if(_matcherPrefabName == null) _matcherPrefabName = Matcher.AllOf(GameComponentsLookup.PrefabName);
            return _matcherPrefabName;
        }
    }
}
