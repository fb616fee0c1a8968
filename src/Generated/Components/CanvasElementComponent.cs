// Generated for CanvasElementComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// The flag has no fields, so one shared instance serves every entity that carries it.
        /// </summary>
        static readonly CanvasElementComponent canvasElementComponent = new CanvasElementComponent();

        public bool isCanvasElement {
            get { return HasComponent(GameComponentsLookup.CanvasElement); }
            set {
                // Only a change of state adds or removes the component, so setting true on an
                // entity that already has the flag does nothing.
                if(value != isCanvasElement) {
                    if(value) AddComponent(GameComponentsLookup.CanvasElement, canvasElementComponent);
                    else RemoveComponent(GameComponentsLookup.CanvasElement);
                }
            }
        }

        /// <summary>
        /// Fluent form of the setter that returns the entity, so flags can be chained when an
        /// entity is built.
        /// </summary>
        public Entity IsCanvasElement(bool value) {
            isCanvasElement = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherCanvasElement;

    public static IMatcher CanvasElement {
        get {
            if(_matcherCanvasElement == null) _matcherCanvasElement = Matcher.AllOf(GameComponentsLookup.CanvasElement);
            return _matcherCanvasElement;
        }
    }
}
