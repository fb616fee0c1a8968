// Generated for TextComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Reads the component at the Text index; the string itself is in its value field.
        /// </summary>
        public TextComponent text { get { return (TextComponent)GetComponent(GameComponentsLookup.Text); } }
        public bool hasText { get { return HasComponent(GameComponentsLookup.Text); } }

        /// <summary>
        /// The string goes in unchanged, null or empty included, and the entity is returned for
        /// chaining.
        /// </summary>
        public Entity AddText(string newValue) {
            var component = new TextComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.Text, component);
        }

        /// <summary>
        /// Builds a fresh component instead of mutating the current one.
        /// </summary>
        public Entity ReplaceText(string newValue) {
            var component = new TextComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.Text, component);
        }

        public Entity RemoveText() {
            return RemoveComponent(GameComponentsLookup.Text);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherText;

    public static IMatcher Text {
        get {
            // Created on first use and served from the static field afterwards.
            if(_matcherText == null) _matcherText = Matcher.AllOf(GameComponentsLookup.Text);
            return _matcherText;
        }
    }
}
