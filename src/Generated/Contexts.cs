// Generated: the game, input and pools contexts, and the entity index behind GetEntityWithId.
using Entitas;

namespace Entitas {

    public partial class Contexts {

        static Contexts _sharedInstance;

        public static Contexts sharedInstance {
            get {
                if(_sharedInstance == null) _sharedInstance = new Contexts();
                return _sharedInstance;
            }
        }

        /// Name of the primary index on EntityId.value in the game context.
        public const string Id = "Id";

        public Context game;
        public Context input;
        public Context pools;

        public Contexts() {
            SetAllContexts();
        }

        /// Replaces every context with a new, empty one.
        public void SetAllContexts() {
            game = new Context(GameComponentsLookup.TotalComponents, new ContextInfo("Game", GameComponentsLookup.componentNames));
            input = new Context(InputComponentsLookup.TotalComponents, new ContextInfo("Input", InputComponentsLookup.componentNames));
            pools = new Context(0, new ContextInfo("Pools", new string[0]));
        }

        public void AddEntityIndices() {
            game.AddEntityIndex(Id, new PrimaryEntityIndex<string>(game.GetGroup(GameMatcher.EntityId),
                (entity, component) => ((EntityIdComponent)(component ?? entity.entityId)).value));
        }
    }

    public partial class Context {

        /// The entity whose EntityId is value, or null.
        public Entity GetEntityWithId(string value) {
            return ((PrimaryEntityIndex<string>)GetEntityIndex(Contexts.Id)).GetEntity(value);
        }
    }
}
