// Generated for ViewportPositionComponent (game and input contexts).
using UnityEngine;
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// This one accessor serves entities of both contexts, so the component index is chosen
        /// from the owning context's name each time it is read.
        /// </summary>
        int viewportPositionIndex {
            // Only the exact name "Input" selects the input index; any other name, including a
            // misspelled one, falls through to the game index, e.g. a context named "Game" gets
            // GameComponentsLookup.ViewportPosition.
            get { return contextInfo.name == "Input" ? InputComponentsLookup.ViewportPosition : GameComponentsLookup.ViewportPosition; }
        }

        /// <summary>
        /// Looks up by the context-dependent index, so the same call reads the right slot in either
        /// context.
        /// </summary>
        public ViewportPositionComponent viewportPosition { get { return (ViewportPositionComponent)GetComponent(viewportPositionIndex); } }
        public bool hasViewportPosition { get { return HasComponent(viewportPositionIndex); } }

        /// <summary>
        /// Copies the Vector3 into a new component and stores it at the index for this entity's
        /// context.
        /// </summary>
        public Entity AddViewportPosition(Vector3 newValue) {
            var component = new ViewportPositionComponent();
            component.value = newValue;
            return AddComponent(viewportPositionIndex, component);
        }

        /// <summary>
        /// Replaces at the context-chosen index with a fresh component, leaving any earlier
        /// component object unchanged.
        /// </summary>
        public Entity ReplaceViewportPosition(Vector3 newValue) {
            var component = new ViewportPositionComponent();
            component.value = newValue;
            return ReplaceComponent(viewportPositionIndex, component);
        }

        /// <summary>
        /// Removes by the same context-chosen index, so an input entity loses its input slot, never
        /// the game slot.
        /// </summary>
        public Entity RemoveViewportPosition() {
            return RemoveComponent(viewportPositionIndex);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherViewportPosition;

    public static IMatcher ViewportPosition {
        get {
            // Game-context matcher, built from the game index and cached separately from the input
            // one.
            if(_matcherViewportPosition == null) _matcherViewportPosition = Matcher.AllOf(GameComponentsLookup.ViewportPosition);
            return _matcherViewportPosition;
        }
    }
}

public static partial class InputMatcher {

    static IMatcher _matcherViewportPosition;

    public static IMatcher ViewportPosition {
        get {
            // Input-context matcher with its own cache field; the two matchers are never shared,
            // since each uses its own context's index.
            if(_matcherViewportPosition == null) _matcherViewportPosition = Matcher.AllOf(InputComponentsLookup.ViewportPosition);
            return _matcherViewportPosition;
        }
    }
}
