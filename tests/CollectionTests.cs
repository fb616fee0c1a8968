/*
 * Opens the toy collection and checks what it shows. It shows the current machine's toys on paged
 * cards, with an owned/total count. Opening it pays an owned toy whose coin timer is due. An owned
 * card opens its detail popup. Switching machines shows the other machine's shelf. A collection
 * with fewer pages than the last viewed page opens on its last page.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CollectionTests
{
    [Fact]
    public void TheCollectionShowsTheMachinesOwnedToysAndPaysTheirDueCoins()
    {
        PlayerManager player = Game.NewPlayer();
        player.GrantItem("TOY_004");
        player.GrantItem("TOY_101");
        // TOY_004 pays 5 coins an hour; its hour is up.
        player.player.timeToGetCoinsPerToy["TOY_004"] = DateTime.Now.AddSeconds(-1);

        Game.Press("/Canvas/CollectionButton");
        Transform popup = Game.Popup("PopupCollection").transform;
        Assert.True(Game.Shown("PopupCollection"));
        // One owned toy of this machine's seven gives "1/7", and the seven fit on a single page.
        Assert.Equal("1/7", popup.Find("amountOfItems").GetComponent<Text>().text);
        Assert.Single(popup.Find("pageButtonsContainer").Cast<Transform>());
        Transform grid = popup.Find("ToyCollection/GridContent");
        Assert.Equal(new[] { "TOY_001", "TOY_002", "TOY_003", "TOY_004", "TOY_005", "TOY_006", "TOY_007" }, grid.Cast<Transform>().Select(card => card.name));
        // Only owned cards have children, so only TOY_004 shows as owned.
        Assert.Equal(new[] { "TOY_004" }, grid.Cast<Transform>().Where(card => card.childCount > 0).Select(card => card.name));
        // The due toy paid 5 coins: 10 becomes 15, and its next payout is set about an hour ahead.
        Assert.Equal(15, player.GetCoins());
        Assert.True(player.GetNextTimerWihtFreeCoins() > DateTime.Now.AddMinutes(59));

        // A later page starts further in the machine's toys.
        popup.Find("ToyCollection").GetComponent<CollectionController>().ShowToysInRange(4, 20);
        // One frame lets the grid rebuild from index 4, so the first four toys drop out and the
        // three left fill it.
        Engine.Frame();
        Assert.Equal(new[] { "TOY_005", "TOY_006", "TOY_007" }, grid.Cast<Transform>().Select(card => card.name));

        // An owned toy's card opens its detail.
        Game.Press(popup.Find("pageButtonsContainer").GetChild(0));
        // The first page button brings TOY_004's card back before it is pressed.
        Game.Press(grid.Find("TOY_004"));
        Assert.True(Game.Shown("PopupCollectionItem"));
        Assert.Equal(Singleton<LocalizationManager>.Instance.GetLocalizationText("toy_004_name"), Game.Popup("PopupCollectionItem").transform.Find("title").GetComponent<Text>().text);
        EggTests.Close("PopupCollectionItem");
        Game.Press(popup.Find("Popup/Panel/Close"));
        // Closing the popup removes every card from the grid.
        Assert.Empty(grid.Cast<Transform>());

        // The other machine's shelf holds the other toy; nothing more is paid.
        player.SetCurrentMachine("MACHINE_0002");
        Game.Press("/Canvas/CollectionButton");
        // The second machine holds four toys and the player owns one of them, TOY_101.
        Assert.Equal("1/4", popup.Find("amountOfItems").GetComponent<Text>().text);
        Assert.Equal(new[] { "TOY_101" }, grid.Cast<Transform>().Where(card => card.childCount > 0).Select(card => card.name));
        Assert.Equal(15, player.GetCoins());
        Game.Press(popup.Find("Popup/Panel/Close"));
    }

    [Fact]
    public void ACollectionWithFewerPagesThanTheLastViewedOneOpensOnItsLastPage()
    {
        PlayerManager player = Game.NewPlayer();
        // Four toys a page: the first machine's seven toys take two pages, the second's four one.
        typeof(PopupCollectionContentController).GetField("rows", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Game.Popup<PopupCollectionContentController>("PopupCollection"), 1);
        Transform popup = Game.Popup("PopupCollection").transform;
        Game.Press("/Canvas/CollectionButton");
        Game.Press(popup.Find("pageButtonsContainer").GetChild(1));
        Game.Press(popup.Find("Popup/Panel/Close"));

        player.SetCurrentMachine("MACHINE_0002");
        Game.Press("/Canvas/CollectionButton");
        Assert.True(Game.Shown("PopupCollection"));
        Assert.Single(popup.Find("pageButtonsContainer").Cast<Transform>());
        // The second machine has one page, so the popup opens there with all four cards rather
        // than on the second page viewed last.
        Assert.Equal(4, popup.Find("ToyCollection/GridContent").childCount);
    }
}
