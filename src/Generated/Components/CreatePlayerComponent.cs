// Generated for CreatePlayerComponent (game context).
using UnityEngine;
using Entitas;

namespace Entitas {

    public partial class Entity {

        public CreatePlayerComponent createPlayer { get { return (CreatePlayerComponent)GetComponent(GameComponentsLookup.CreatePlayer); } }
        public bool hasCreatePlayer { get { return HasComponent(GameComponentsLookup.CreatePlayer); } }

        /// <summary>
        /// The single string is stored as given, with no check for null or empty.
        /// </summary>
        public Entity AddCreatePlayer(string newValue) {
            var component = new CreatePlayerComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.CreatePlayer, component);
        }

        /// <summary>
        /// Replace swaps in a newly built component with the new string rather than changing the
        /// existing instance.
        /// </summary>
        public Entity ReplaceCreatePlayer(string newValue) {
            var component = new CreatePlayerComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.CreatePlayer, component);
        }

        /// <summary>
        /// Removing the component takes the entity out of the CreatePlayer group.
        /// </summary>
        public Entity RemoveCreatePlayer() {
            return RemoveComponent(GameComponentsLookup.CreatePlayer);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherCreatePlayer;

    public static IMatcher CreatePlayer {
        get {
            // The matcher is lazily built and then reused on every later read.
            if(_matcherCreatePlayer == null) _matcherCreatePlayer = Matcher.AllOf(GameComponentsLookup.CreatePlayer);
            return _matcherCreatePlayer;
        }
    }
}
