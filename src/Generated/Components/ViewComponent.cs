// Generated for ViewComponent (game context).
using UnityEngine;
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Gives the component wrapper; the ViewController reference is in its value field.
        /// </summary>
        public ViewComponent view { get { return (ViewComponent)GetComponent(GameComponentsLookup.View); } }
        public bool hasView { get { return HasComponent(GameComponentsLookup.View); } }

        /// <summary>
        /// Holds a reference to the given ViewController, with no null check and no copy made.
        /// </summary>
        public Entity AddView(ViewController newValue) {
            var component = new ViewComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.View, component);
        }

        /// <summary>
        /// A new component carries the new controller; the old component still points at the
        /// previous one.
        /// </summary>
        public Entity ReplaceView(ViewController newValue) {
            var component = new ViewComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.View, component);
        }

        /// <summary>
        /// Removes the view component from the entity; the ViewController itself is not touched
        /// here.
        /// </summary>
        public Entity RemoveView() {
            return RemoveComponent(GameComponentsLookup.View);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherView;

    public static IMatcher View {
        get {
            // Matcher for entities with a view, built lazily and cached.
            if(_matcherView == null) _matcherView = Matcher.AllOf(GameComponentsLookup.View);
            return _matcherView;
        }
    }
}
