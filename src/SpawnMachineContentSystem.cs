using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Fills the machine when contents are requested: SpawnContent for an empty machine, ResetContent
/// to replace what is inside. Each request entity is flagged for destruction once served.
/// </summary>
public class SpawnMachineContentSystem : ReactiveSystem {
    /// <summary>
    /// Draws per fill. The catalogue holds no amount, so it is fixed here. Unknown content types
    /// are skipped, so a fill can hold fewer items.
    /// </summary>
    const int ItemsPerFill = 10;

    readonly Context _context;
    readonly Group _items;

    public SpawnMachineContentSystem(Contexts contexts) : base(contexts.game) {
        _context = contexts.game;
        _items = _context.GetGroup(GameMatcher.Item);
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(Matcher.AnyOf(GameMatcher.SpawnContent, GameMatcher.ResetContent),
            GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        // Requests already served are ignored.
        return !entity.isDestroy;
    }

    /// <summary>
    /// One fill per batch, however many requests it holds.
    /// </summary>
    protected override void Execute(List<Entity> entities) {
        bool reset = false;
        foreach (Entity entity in entities) {
            reset |= entity.isResetContent;
            entity.IsDestroy(true);
        }

        // A reset replaces the contents. The item the claw holds is not in the machine, so it
        // stays.
        if (reset) {
            foreach (Entity item in _items.GetEntities()) {
                if (!item.isGrabbed) {
                    item.IsDestroy(true);
                }
            }
        }

        MachineItemsData items = ItemManager.GetItemsForMachine(ItemsPerFill);
        foreach (Egg egg in items.eggs) {
            ItemsHelper.CreateEgg(egg, _context);
        }

        foreach (Coin coin in items.coins) {
            ItemsHelper.CreateCoin(coin, _context);
        }

        foreach (Gem gem in items.gems) {
            ItemsHelper.CreateGem(gem, _context);
        }

        // The content weights hold no pinatas, so each fill adds one.
        ItemsHelper.CreatePinata(PinataManager.Instance.GetOneRandom(), _context);
    }
}
