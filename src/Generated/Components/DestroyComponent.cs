// Generated for DestroyComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        static readonly DestroyComponent destroyComponent = new DestroyComponent();

        public bool isDestroy {
            get { return HasComponent(GameComponentsLookup.Destroy); }
            set {
                if(value != isDestroy) {
                    // Adding the flag is what DestroyEntitySystem's collector reacts to; clearing
                    // it again before that system runs makes its Filter skip the entity.
                    if(value) AddComponent(GameComponentsLookup.Destroy, destroyComponent);
                    else RemoveComponent(GameComponentsLookup.Destroy);
                }
            }
        }

        /// <summary>
        /// Chainable form, e.g. entity.IsDestroy(true) marks the entity and returns it.
        /// </summary>
        public Entity IsDestroy(bool value) {
            isDestroy = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherDestroy;

    public static IMatcher Destroy {
        get {
            // The lazily cached matcher used by that collector.
            if(_matcherDestroy == null) _matcherDestroy = Matcher.AllOf(GameComponentsLookup.Destroy);
            return _matcherDestroy;
        }
    }
}
