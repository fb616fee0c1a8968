// Generated for DisposeItemComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// One static instance is shared by every entity that carries this flag, so setting the
        /// flag to true allocates nothing.
        /// </summary>
        static readonly DisposeItemComponent disposeItemComponent = new DisposeItemComponent();

        public bool isDisposeItem {
            get { return HasComponent(GameComponentsLookup.DisposeItem); }
            set {
                // The current state is checked first. Setting true twice adds the component only
                // once, and setting false on an entity without the flag removes nothing.
                if(value != isDisposeItem) {
                    if(value) AddComponent(GameComponentsLookup.DisposeItem, disposeItemComponent);
                    else RemoveComponent(GameComponentsLookup.DisposeItem);
                }
            }
        }

        /// <summary>
        /// Returns the same entity, so flag changes can be chained.
        /// </summary>
        public Entity IsDisposeItem(bool value) {
            isDisposeItem = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherDisposeItem;

    public static IMatcher DisposeItem {
        get {
            if(_matcherDisposeItem == null) _matcherDisposeItem = Matcher.AllOf(GameComponentsLookup.DisposeItem);
            return _matcherDisposeItem;
        }
    }
}
