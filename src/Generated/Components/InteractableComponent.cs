// Generated for InteractableComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Shared marker instance added by every isInteractable = true.
        /// </summary>
        static readonly InteractableComponent interactableComponent = new InteractableComponent();

        public bool isInteractable {
            get { return HasComponent(GameComponentsLookup.Interactable); }
            set {
                // Only a real change triggers AddComponent or RemoveComponent. Setting false on an
                // entity that is not interactable does nothing.
                if(value != isInteractable) {
                    if(value) AddComponent(GameComponentsLookup.Interactable, interactableComponent);
                    else RemoveComponent(GameComponentsLookup.Interactable);
                }
            }
        }

        /// <summary>
        /// Method form of the setter that returns the same entity for chaining.
        /// </summary>
        public Entity IsInteractable(bool value) {
            isInteractable = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherInteractable;

    /// <summary>
    /// Cached AllOf matcher on the Interactable index, created on first read.
    /// </summary>
    public static IMatcher Interactable {
        get {
            if(_matcherInteractable == null) _matcherInteractable = Matcher.AllOf(GameComponentsLookup.Interactable);
            return _matcherInteractable;
        }
    }
}
