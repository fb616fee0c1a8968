// Generated for GemComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Shared marker instance that every gem-flagged entity points at.
        /// </summary>
        static readonly GemComponent gemComponent = new GemComponent();

        public bool isGem {
            get { return HasComponent(GameComponentsLookup.Gem); }
            set {
                // Acts only on a change of state. For example, isGem = true on an entity already
                // flagged does nothing.
                if(value != isGem) {
                    if(value) AddComponent(GameComponentsLookup.Gem, gemComponent);
                    else RemoveComponent(GameComponentsLookup.Gem);
                }
            }
        }

        public Entity IsGem(bool value) {
            isGem = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherGem;

    /// <summary>
    /// AllOf matcher on the Gem index, built lazily and reused after the first read.
    /// </summary>
    public static IMatcher Gem {
        get {
            if(_matcherGem == null) _matcherGem = Matcher.AllOf(GameComponentsLookup.Gem);
            return _matcherGem;
        }
    }
}
