// Generated for SpawnPointComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// A single shared instance serves every entity marked as a spawn point.
        /// </summary>
        static readonly SpawnPointComponent spawnPointComponent = new SpawnPointComponent();

        public bool isSpawnPoint {
            get { return HasComponent(GameComponentsLookup.SpawnPoint); }
            set {
                // Changes nothing when the flag already has the requested value, e.g. true on a
                // marked spawn point.
                if(value != isSpawnPoint) {
                    if(value) AddComponent(GameComponentsLookup.SpawnPoint, spawnPointComponent);
                    else RemoveComponent(GameComponentsLookup.SpawnPoint);
                }
            }
        }

        /// <summary>
        /// Chainable setter, returning the same entity.
        /// </summary>
        public Entity IsSpawnPoint(bool value) {
            isSpawnPoint = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherSpawnPoint;

    public static IMatcher SpawnPoint {
        get {
            // Built on first access from the SpawnPoint index, then reused.
            if(_matcherSpawnPoint == null) _matcherSpawnPoint = Matcher.AllOf(GameComponentsLookup.SpawnPoint);
            return _matcherSpawnPoint;
        }
    }
}
