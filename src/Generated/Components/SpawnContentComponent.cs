// Generated for SpawnContentComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// The same instance is attached to every entity flagged SpawnContent, so it must keep no
        /// per-entity data.
        /// </summary>
        static readonly SpawnContentComponent spawnContentComponent = new SpawnContentComponent();

        public bool isSpawnContent {
            get { return HasComponent(GameComponentsLookup.SpawnContent); }
            set {
                // Guards against adding a component already present or removing one not present by
                // checking isSpawnContent first.
                if(value != isSpawnContent) {
                    if(value) AddComponent(GameComponentsLookup.SpawnContent, spawnContentComponent);
                    else RemoveComponent(GameComponentsLookup.SpawnContent);
                }
            }
        }

        /// <summary>
        /// Returns this after setting the flag, so it can sit inside a chain of entity calls.
        /// </summary>
        public Entity IsSpawnContent(bool value) {
            isSpawnContent = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherSpawnContent;

    public static IMatcher SpawnContent {
        get {
            if(_matcherSpawnContent == null) _matcherSpawnContent = Matcher.AllOf(GameComponentsLookup.SpawnContent);
            // Lazily built matcher for all SpawnContent-flagged entities.
            return _matcherSpawnContent;
        }
    }
}
