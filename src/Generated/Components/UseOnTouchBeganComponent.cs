// Generated for UseOnTouchBeganComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Shared component instance used for every entity given this flag.
        /// </summary>
        static readonly UseOnTouchBeganComponent useOnTouchBeganComponent = new UseOnTouchBeganComponent();

        public bool isUseOnTouchBegan {
            get { return HasComponent(GameComponentsLookup.UseOnTouchBegan); }
            set {
                // Skips Add when the flag is already set and skips Remove when it is not, so
                // repeated sets are harmless.
                if(value != isUseOnTouchBegan) {
                    if(value) AddComponent(GameComponentsLookup.UseOnTouchBegan, useOnTouchBeganComponent);
                    else RemoveComponent(GameComponentsLookup.UseOnTouchBegan);
                }
            }
        }

        /// <summary>
        /// Sets the flag and returns the same entity so further calls can follow.
        /// </summary>
        public Entity IsUseOnTouchBegan(bool value) {
            isUseOnTouchBegan = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherUseOnTouchBegan;

    public static IMatcher UseOnTouchBegan {
        get {
            // Created once from the UseOnTouchBegan index, then reused.
            if(_matcherUseOnTouchBegan == null) _matcherUseOnTouchBegan = Matcher.AllOf(GameComponentsLookup.UseOnTouchBegan);
            return _matcherUseOnTouchBegan;
        }
    }
}
