// Generated for UseComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// One instance shared by every entity flagged Use, so it must not hold per-entity state.
        /// </summary>
        static readonly UseComponent useComponent = new UseComponent();

        public bool isUse {
            get { return HasComponent(GameComponentsLookup.Use); }
            set {
                // Only changes the entity when the flag state actually differs.
                if(value != isUse) {
                    if(value) AddComponent(GameComponentsLookup.Use, useComponent);
                    else RemoveComponent(GameComponentsLookup.Use);
                }
            }
        }

        /// <summary>
        /// Chainable form of isUse.
        /// </summary>
        public Entity IsUse(bool value) {
            isUse = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherUse;

    public static IMatcher Use {
        get {
            // Lazily built and cached matcher for Use-flagged entities.
            if(_matcherUse == null) _matcherUse = Matcher.AllOf(GameComponentsLookup.Use);
            return _matcherUse;
        }
    }
}
