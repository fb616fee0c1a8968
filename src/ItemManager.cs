/*
 * Draws a machine's prizes by weight. Each of amount draws picks an index into the actual
 * machine's content list, and each picked entry is looked up by id in its "Items" category and
 * added to the egg, coin or gem list.
 */
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using Jalvinix.Common;
using System.Linq;

public class ItemManager {

    public static MachineItemsData GetItemsForMachine(int amount)
    {
        MachineItemsData toReturn = new MachineItemsData();

        int totalWeightForMachine = ContentData.GetContentWeightForActualMachine();
        
        List<ContentData> contentsForMachine = ContentData.GetContentForActualMachine();

        List<int> indexs = new List<int>();

        for (int i = 0; i < amount; i++)
        {
            // The weight list is rebuilt from a fresh content query on each draw, and it must be
            // in the same order as contentsForMachine for the index to match. The same entry can
            // be drawn more than once, which gives duplicate items.
            indexs.Add(Utils.ReturnRandomElementWithWeight(ContentData.GetContentForActualMachine().Select(x => x.weight).ToList(), totalWeightForMachine));
        }

        foreach(int i in indexs)
        {
            ContentData contentToExtract = contentsForMachine[i];
            // Entries with any other entityType add nothing.
            switch (contentToExtract.entityType) {
                case "EGG":
                    toReturn.eggs.Add(Egg.Create(DAO.SearchInsideCategoryByField("Items", "Egg", "id", contentToExtract.entityId)));
                    break;
                case "COIN":
                    toReturn.coins.Add(Coin.Create(DAO.SearchInsideCategoryByField("Items", "Coin", "id", contentToExtract.entityId)));
                    break;
                case "GEM":
                    toReturn.gems.Add(Gem.Create(DAO.SearchInsideCategoryByField("Items", "Gem", "id", contentToExtract.entityId)));
                    break;
            }
        }

        return toReturn;
    }
}
