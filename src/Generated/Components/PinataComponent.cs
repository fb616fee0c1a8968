// Generated for PinataComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Shared marker instance used for every entity flagged as a pinata.
        /// </summary>
        static readonly PinataComponent pinataComponent = new PinataComponent();

        public bool isPinata {
            get { return HasComponent(GameComponentsLookup.Pinata); }
            set {
                // Only a change of state reaches AddComponent or RemoveComponent. For example,
                // setting isPinata = false twice removes the component once.
                if(value != isPinata) {
                    if(value) AddComponent(GameComponentsLookup.Pinata, pinataComponent);
                    else RemoveComponent(GameComponentsLookup.Pinata);
                }
            }
        }

        public Entity IsPinata(bool value) {
            isPinata = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherPinata;

    /// <summary>
    /// Matcher built from the Pinata index on first access and cached.
    /// </summary>
    public static IMatcher Pinata {
        get {
            if(_matcherPinata == null) _matcherPinata = Matcher.AllOf(GameComponentsLookup.Pinata);
            return _matcherPinata;
        }
    }
}
