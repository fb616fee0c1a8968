// Generated for UsesAmountComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Casts the stored component; check hasUsesAmount before reading the count.
        /// </summary>
        public UsesAmountComponent usesAmount { get { return (UsesAmountComponent)GetComponent(GameComponentsLookup.UsesAmount); } }
        public bool hasUsesAmount { get { return HasComponent(GameComponentsLookup.UsesAmount); } }

        /// <summary>
        /// Stores the int as given, with no range check, so zero or negative counts are kept
        /// unchanged.
        /// </summary>
        public Entity AddUsesAmount(int newValue) {
            var component = new UsesAmountComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.UsesAmount, component);
        }

        /// <summary>
        /// Creates a new component with the new count, e.g. a count of 3 replaced with 2 leaves the
        /// old component still reading 3.
        /// </summary>
        public Entity ReplaceUsesAmount(int newValue) {
            var component = new UsesAmountComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.UsesAmount, component);
        }

        /// <summary>
        /// Removes the count component entirely rather than setting it to zero.
        /// </summary>
        public Entity RemoveUsesAmount() {
            return RemoveComponent(GameComponentsLookup.UsesAmount);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherUsesAmount;

    public static IMatcher UsesAmount {
        get {
            // Cached matcher for entities carrying a use count.
            if(_matcherUsesAmount == null) _matcherUsesAmount = Matcher.AllOf(GameComponentsLookup.UsesAmount);
            return _matcherUsesAmount;
        }
    }
}
