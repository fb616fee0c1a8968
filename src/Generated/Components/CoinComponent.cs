// Generated for CoinComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// One static instance is enough for a field-less marker and is shared by all coin
        /// entities.
        /// </summary>
        static readonly CoinComponent coinComponent = new CoinComponent();

        public bool isCoin {
            get { return HasComponent(GameComponentsLookup.Coin); }
            set {
                if(value != isCoin) {
                    // The flag is added only when the entity lacks it and removed only when it has
                    // it.
                    if(value) AddComponent(GameComponentsLookup.Coin, coinComponent);
                    else RemoveComponent(GameComponentsLookup.Coin);
                }
            }
        }

        public Entity IsCoin(bool value) {
            isCoin = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherCoin;

    public static IMatcher Coin {
        get {
            // Cached after the first read, like the other matchers here.
            if(_matcherCoin == null) _matcherCoin = Matcher.AllOf(GameComponentsLookup.Coin);
            return _matcherCoin;
        }
    }
}
