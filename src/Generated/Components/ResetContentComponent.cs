// Generated for ResetContentComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// One shared instance is attached to every entity that gets this flag, so it must not
        /// carry any per-entity data.
        /// </summary>
        static readonly ResetContentComponent resetContentComponent = new ResetContentComponent();

        public bool isResetContent {
            get { return HasComponent(GameComponentsLookup.ResetContent); }
            set {
                // Comparing with the current state first means setting true on an entity already
                // flagged, or false on one without the flag, makes no Add or Remove call at all.
                if(value != isResetContent) {
                    if(value) AddComponent(GameComponentsLookup.ResetContent, resetContentComponent);
                    else RemoveComponent(GameComponentsLookup.ResetContent);
                }
            }
        }

        /// <summary>
        /// Chainable form of the setter that returns this, for example
        /// entity.IsResetContent(true).IsUse(false).
        /// </summary>
        public Entity IsResetContent(bool value) {
            isResetContent = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherResetContent;

    public static IMatcher ResetContent {
        get {
            if(_matcherResetContent == null) _matcherResetContent = Matcher.AllOf(GameComponentsLookup.ResetContent);
            return _matcherResetContent;
        }
    }
}
