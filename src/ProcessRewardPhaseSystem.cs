using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Pays out what the claw brought back: an egg goes to a free slot, coins and gems are granted,
/// each with its popup and daily task. The player then returns to the moving phase.
/// </summary>
public class ProcessRewardPhaseSystem : ReactiveSystem {
    readonly Contexts _contexts;
    readonly Group _grabbed;

    public ProcessRewardPhaseSystem(Contexts contexts) : base(contexts.game) {
        _contexts = contexts;
        _grabbed = contexts.game.GetGroup(Matcher.AllOf(GameMatcher.Grabbed, GameMatcher.Item));
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(GameMatcher.RewardPhase, GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        return entity.isRewardPhase;
    }

    /// <summary>
    /// Grabbed items, pinatas included, are flagged for destruction; ProcessGrabbedPinataSystem runs
    /// next, keeps the pinatas and moves the player on to the interacting phase. Clearing
    /// RewardPhase lets the next round add it again.
    /// </summary>
    protected override void Execute(List<Entity> entities) {
        foreach (Entity e in entities) {
            foreach (Entity item in _grabbed.GetEntities()) {
                // With no free slot the egg is let go and falls back into the machine.
                if (item.isEgg && string.IsNullOrEmpty(PlayerManager.Instance.GetFreeSlot())) {
                    item.IsGrabbed(false);
                    continue;
                }

                // Flagged before the grants, whose saves then leave the prize out of the machine.
                item.IsDestroy(true);
                if (item.isEgg) {
                    Egg egg = Singleton<EggManager>.Instance.GetOneById(item.dataId.value);
                    Singleton<EggManager>.Instance.EggToHatch(egg, System.DateTime.MinValue);
                    Singleton<PopupManager>.Instance.GetPopup("PopupGetEgg").GetComponent<PopupGetEggController>().Init(egg);
                    PlayerManager.Instance.IncreaseDailyTaskWithType("GRAB_EGG");
                }
                else if (item.isCoin) {
                    // The coin popup grants the coins itself.
                    Coin coin = CoinManager.Instance.GetOneById(item.dataId.value);
                    Singleton<PopupManager>.Instance.GetPopup("PopupGetCoin").GetComponent<PopupGetCoinController>().Init(coin);
                    PlayerManager.Instance.IncreaseDailyTaskWithType("GRAB_COINS");
                }
                else if (item.isGem) {
                    Gem gem = GemManagar.Instance.GetOneById(item.dataId.value);
                    PlayerManager.Instance.GiveGems(gem.gemsAmount);
                    Singleton<PopupManager>.Instance.GetPopup("PopupGetGem").GetComponent<PopupGetGemController>().Init(gem);
                    PlayerManager.Instance.IncreaseDailyTaskWithType("GRAB_GEMS");
                }
            }

            e.isRewardPhase = false;
            e.IsMovingPhase(true);
        }
    }
}
