// Generated for PlayerComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Shared marker instance for every entity flagged as the player.
        /// </summary>
        static readonly PlayerComponent playerComponent = new PlayerComponent();

        public bool isPlayer {
            get { return HasComponent(GameComponentsLookup.Player); }
            set {
                if(value != isPlayer) {
                    if(value) AddComponent(GameComponentsLookup.Player, playerComponent);
                    else RemoveComponent(GameComponentsLookup.Player);
                }
            }
        }

        public Entity IsPlayer(bool value) {
            isPlayer = value;
            return this;
        }
    }

    public partial class Context {

        /// <summary>
        /// Gets the group of player-flagged entities and takes its single member. The isPlayer
        /// getter below treats null as meaning there is no player.
        /// </summary>
        public Entity playerEntity { get { return GetGroup(GameMatcher.Player).GetSingleEntity(); } }

        public bool isPlayer {
            get { return playerEntity != null; }
            set {
                // Reading playerEntity once keeps the comparison and the destroy step working on
                // the same entity.
                var entity = playerEntity;
                if(value != (entity != null)) {
                    // Turning the flag on creates a new entity that carries it. Turning it off
                    // destroys the whole entity, not just the flag.
                    if(value) CreateEntity().isPlayer = true;
                    else DestroyEntity(entity);
                }
            }
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherPlayer;

    public static IMatcher Player {
        get {
            if(_matcherPlayer == null) _matcherPlayer = Matcher.AllOf(GameComponentsLookup.Player);
            return _matcherPlayer;
        }
    }
}
