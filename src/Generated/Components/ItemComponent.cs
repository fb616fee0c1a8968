// Generated for ItemComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Static marker instance shared by all item entities.
        /// </summary>
        static readonly ItemComponent itemComponent = new ItemComponent();

        public bool isItem {
            get { return HasComponent(GameComponentsLookup.Item); }
            set {
                // Acts only when the state changes. For example, isItem = true on an entity that
                // is already an item does nothing.
                if(value != isItem) {
                    if(value) AddComponent(GameComponentsLookup.Item, itemComponent);
                    else RemoveComponent(GameComponentsLookup.Item);
                }
            }
        }

        public Entity IsItem(bool value) {
            isItem = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherItem;

    /// <summary>
    /// Matcher built once from the Item index and cached for later reads.
    /// </summary>
    public static IMatcher Item {
        get {
            if(_matcherItem == null) _matcherItem = Matcher.AllOf(GameComponentsLookup.Item);
            return _matcherItem;
        }
    }
}
