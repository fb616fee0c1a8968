// Generated for RewardPhaseComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// A single instance serves every entity given the RewardPhase flag, so it must hold no
        /// per-entity state.
        /// </summary>
        static readonly RewardPhaseComponent rewardPhaseComponent = new RewardPhaseComponent();

        public bool isRewardPhase {
            get { return HasComponent(GameComponentsLookup.RewardPhase); }
            set {
                // Acts only on a real change, so false on an unflagged entity makes no
                // RemoveComponent call.
                if(value != isRewardPhase) {
                    if(value) AddComponent(GameComponentsLookup.RewardPhase, rewardPhaseComponent);
                    else RemoveComponent(GameComponentsLookup.RewardPhase);
                }
            }
        }

        /// <summary>
        /// Fluent wrapper over isRewardPhase that returns the same entity for chaining.
        /// </summary>
        public Entity IsRewardPhase(bool value) {
            isRewardPhase = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherRewardPhase;

    public static IMatcher RewardPhase {
        get {
            // Created on first use, then handed back from the cache on each later access.
            if(_matcherRewardPhase == null) _matcherRewardPhase = Matcher.AllOf(GameComponentsLookup.RewardPhase);
            return _matcherRewardPhase;
        }
    }
}
