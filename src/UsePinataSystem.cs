/*
 * Spends one use of each interactable entity flagged for use. A coin flies from the entity's view
 * position and the player gets one coin. The uses amount then drops by one and the use flag is
 * cleared.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class UsePinataSystem : ReactiveSystem {
    readonly Contexts _contexts;
    readonly CurrenciesController _currenciesController;

    public UsePinataSystem(Contexts contexts, CurrenciesController currenciesController) : base(contexts.game) {
        _contexts = contexts;
        _currenciesController = currenciesController;
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(Matcher.AllOf(GameMatcher.Use, GameMatcher.Interactable), GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        return entity.isUse;
    }

    protected override void Execute(List<Entity> entities) {
        foreach (Entity entity in entities) {
            Vector3 position = entity.view.value.position;
            _currenciesController.SetFromFlyingCurrencyPosition(position, true, Currencies.COIN, null);
            PlayerManager.Instance.GiveCoins(1);
            
            // For example, the ten uses a pinata starts with give ten coins before the count
            // reaches 0.
            entity.ReplaceUsesAmount(entity.usesAmount.value - 1);
            entity.IsUse(false);
        }
    }
}
