/*
 * Bridges saved item data and item entities. GetItems turns every item entity that has a view and
 * a data id, and is not flagged for destruction, into an ItemData record. Each Create method
 * builds an item entity of one kind from its data object. That entity gets the data's minigame
 * asset as prefab name, the data id, and an entity id from its creation index.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public static class ItemsHelper {
    public static List<ItemData> GetItems() {
        List<ItemData> result = new List<ItemData>();

        var fetchedEntities =
            Contexts.sharedInstance.game.GetGroup(Entitas.Matcher.AllOf(GameMatcher.Item, GameMatcher.View,
                GameMatcher.DataId)).GetEntities();
        for (int i = 0; i < fetchedEntities.Length; i++) {
            if (!fetchedEntities[i].isDestroy) {
                ItemData item = new ItemData();
                item.position = fetchedEntities[i].view.value.position;
                item.rotation = fetchedEntities[i].view.value.transform.rotation;
                item.dataId = fetchedEntities[i].dataId.value;

                // The type checks run egg, gem, coin, so a later flag wins. An item with none of
                // them, such as a pinata, keeps ItemData's default itemType.
                if (fetchedEntities[i].isEgg)
                    item.itemType = "Egg";
                if (fetchedEntities[i].isGem)
                    item.itemType = "Gem";
                if (fetchedEntities[i].isCoin)
                    item.itemType = "Coin";

                result.Add(item);
            }
        }

        return result;
    }

    public static Entitas.Entity CreateEgg(Egg item, Entitas.Context context) {
        var createdEntity = context.CreateEntity();
        createdEntity
            .AddPrefabName(item.minigameAsset)
            .IsItem(true)
            .IsEgg(true)
            .AddEntityId(createdEntity._creationIndex.ToString())
            .AddDataId(item.id);
        return createdEntity;
    }

    public static Entitas.Entity CreateCoin(Coin item, Entitas.Context context) {
        var createdEntity = context.CreateEntity();
        createdEntity
            .AddPrefabName(item.minigameAsset)
            .IsItem(true)
            .IsCoin(true)
            .AddDataId(item.id)
            .AddEntityId(createdEntity._creationIndex.ToString());
        return createdEntity;
    }

    public static Entitas.Entity CreateGem(Gem item, Entitas.Context context) {
        var createdEntity = context.CreateEntity();
        createdEntity
            .AddPrefabName(item.minigameAsset)
            .IsItem(true)
            .IsGem(true)
            .AddDataId(item.id)
            .AddEntityId(createdEntity._creationIndex.ToString());
        return createdEntity;
    }

    public static Entitas.Entity CreatePinata(Pinata item, Entitas.Context context) {
        var createdEntity = context.CreateEntity();
        createdEntity
            .AddPrefabName(item.minigameAsset)
            .IsItem(true)
            .IsPinata(true)
            .IsUseOnTouchBegan(true)
            .AddUsesAmount(10)
            .AddDataId(item.id)
            .AddEntityId(createdEntity._creationIndex.ToString());
        return createdEntity;
    }
}
