using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Once the data is ready, puts the saved contents of the current machine back as item entities
/// at their saved poses.
/// </summary>
public class LoadMachineContentSystem : ReactiveSystem {
    readonly Context _context;

    public LoadMachineContentSystem(Contexts contexts) : base(contexts.input) {
        _context = contexts.game;
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(InputMatcher.DAOReady, GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        return entity.isDAOReady;
    }

    /// <summary>
    /// Null means the machine had no saved contents and a SpawnContent entity was created instead.
    /// The entities are built by ItemsHelper, plus SavedPosition, which PlaceItemsInSpawnPointSystem
    /// uses instead of a random spawn point.
    /// </summary>
    protected override void Execute(List<Entity> entities) {
        List<ItemData> items = PlayerManager.Instance.GetItemsInTheMachine();
        if (items == null) {
            return;
        }

        foreach (ItemData item in items) {
            Entity entity;
            switch (item.itemType) {
                case "Egg":
                    entity = ItemsHelper.CreateEgg(Singleton<EggManager>.Instance.GetOneById(item.dataId), _context);
                    break;
                case "Coin":
                    entity = ItemsHelper.CreateCoin(CoinManager.Instance.GetOneById(item.dataId), _context);
                    break;
                case "Gem":
                    entity = ItemsHelper.CreateGem(GemManagar.Instance.GetOneById(item.dataId), _context);
                    break;
                default:
                    // Pinatas are saved with no type. They come back with all their uses.
                    entity = ItemsHelper.CreatePinata(PinataManager.Instance.GetOneById(item.dataId), _context);
                    break;
            }

            entity.AddSavedPosition(item.position, item.rotation);
        }
    }
}
