// Generated for EggComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// One shared marker instance is passed to AddComponent each time an entity becomes an egg,
        /// rather than a new one being created.
        /// </summary>
        static readonly EggComponent eggComponent = new EggComponent();

        public bool isEgg {
            get { return HasComponent(GameComponentsLookup.Egg); }
            set {
                // Only a change of state reaches AddComponent or RemoveComponent. For example,
                // isEgg = false on an entity that never had the flag makes no call.
                if(value != isEgg) {
                    if(value) AddComponent(GameComponentsLookup.Egg, eggComponent);
                    else RemoveComponent(GameComponentsLookup.Egg);
                }
            }
        }

        public Entity IsEgg(bool value) {
            isEgg = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherEgg;

    public static IMatcher Egg {
        get {
            // The matcher is created on first read and kept in the static field, so later reads
            // return the same object.
            if(_matcherEgg == null) _matcherEgg = Matcher.AllOf(GameComponentsLookup.Egg);
            return _matcherEgg;
        }
    }
}
