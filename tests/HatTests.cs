/*
 * Tests of the hat selector popup. Tapping a card and then the buy button leads through a purchase
 * confirmation to the get-hat popup, whose equip button sets the current hat and swaps the claw's
 * view prefab. Free hats are taken without confirmation, and hats that are not for sale or already
 * owned show no buy button. A price the player can't pay opens the store and is tinted in the
 * hat's own currency. A last test checks that a selector closed with back and reopened marks a
 * single card.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HatTests
{
    const string Selector = "/Canvas/PopupController/PopupHatSelector";

    [Fact]
    public void HatBoughtFromTheSelectorIsChargedOwnedAndWornByTheClaw()
    {
        PlayerManager player = Game.NewPlayer();
        // 290 given plus the starting 10 makes 300. The 100 left afterwards puts HAT_002's price
        // at 200.
        player.GiveCoins(290);
        OpenSelectorOn("HAT_002");
        Game.Press(Selector + "/Popup/Panel/BuyButton");
        Assert.True(Game.Shown("PopupConfirmBuyHat"));
        Game.Press("/Canvas/PopupController/PopupConfirmBuyHat/Popup/Panel/ConfirmButton");

        Assert.Equal(100, player.GetCoins());
        Assert.True(player.HasHat("HAT_002"));
        Assert.True(Game.Shown("PopupGetHat"));
        Game.Press("/Canvas/PopupController/PopupGetHat/Popup/Panel/EquipButton");
        // Three frames let the player entity rebuild its view from the new prefab.
        Engine.Run(3);

        Assert.Equal("HAT_002", player.GetCurrentHatId());
        // The prefab path follows the hat id, and the instantiated view carries the clone name.
        Assert.Equal("Minigame/Claws/HAT_002", Game.Entities.playerEntity.prefabName.value);
        Assert.Equal("HAT_002(Clone)", Game.Entities.playerEntity.view.value.name);
    }

    [Fact]
    public void FreeHatIsTakenWithoutChargeAndAnOwnedHatIsEquippedFromTheSelector()
    {
        PlayerManager player = Game.NewPlayer();
        // A hat that is not for sale offers no buy button, nor does one already owned.
        OpenSelectorOn("HAT_005");
        Assert.Null(GameObject.Find(Selector + "/Popup/Panel/BuyButton"));
        Game.Press(Selector + "/HatCollection/GridContent/HAT_001");
        Game.Press(Selector + "/Popup/Panel/BuyButton");
        Assert.True(player.HasHat("HAT_001"));
        // Coins stay at the starting 10, so HAT_001 is free.
        Assert.Equal(10, player.GetCoins());
        Game.Press("/Canvas/PopupController/PopupGetHat/Popup/Panel/Close");
        // The wait lets the get-hat popup close before checking that the now-owned hat shows no
        // buy button.
        Engine.RunSeconds(0.3f);
        Assert.Null(GameObject.Find(Selector + "/Popup/Panel/BuyButton"));

        Game.Press(Selector + "/Popup/Panel/EquipButton");
        Engine.Run(3);
        Assert.Equal("HAT_001", player.GetCurrentHatId());
        Assert.Equal("Minigame/Claws/HAT_001", Game.Entities.playerEntity.prefabName.value);
    }

    [Fact]
    public void HatIsRefusedWithoutEnoughCurrencyAndItsPriceIsTintedInItsOwnCurrency()
    {
        PlayerManager player = Game.NewPlayer();
        // 14 gems is one short of HAT_003's price; with 15 below, the tint returns to its original
        // colour.
        player.GiveGems(14);
        OpenSelectorOn("HAT_003");
        NotEnoughCoinsTextTinting tint = Game.Popup("PopupHatSelector").GetComponentsInChildren<NotEnoughCoinsTextTinting>()[0];
        Assert.Equal(Currencies.GEM, tint.currencyToCheck);
        // The price is tinted as soon as the card is selected, before any press.
        Assert.Equal(tint.notEnoughColor, tint.textToTint.color);

        Game.Press(Selector + "/Popup/Panel/BuyButton");
        Assert.False(Game.Shown("PopupConfirmBuyHat"));
        Assert.True(Game.Shown("PopupStore"));
        Assert.Equal(14, player.GetPremiumCurrency());
        Assert.False(player.HasHat("HAT_003"));

        player.GiveGems(1);
        // Tapping the card again makes the tint compare the new balance.
        Game.Press(Selector + "/HatCollection/GridContent/HAT_003");
        Assert.Equal(tint.originalColor, tint.textToTint.color);
    }

    [Fact]
    public void ASelectorReopenedAfterBackMarksOnlyTheTappedCard()
    {
        Game.NewPlayer();
        Game.Press("/Canvas/HatSelectorButton");
        // Back hides the selector with its cards left in place.
        Input.PressKey(KeyCode.Escape);
        // The wait lets the selector finish closing before it is reopened.
        Engine.RunSeconds(0.3f);
        OpenSelectorOn("HAT_001");

        Transform grid = GameObject.Find(Selector + "/HatCollection/GridContent").transform;
        // Only cards whose selectedGO is active are collected, and exactly one, the tapped card,
        // is expected.
        Assert.Equal(new[] { "HAT_001" }, grid.Cast<Transform>().Where(card => card.Find("selectedGO").gameObject.activeSelf).Select(card => card.name));
    }

    /// <summary>Opens the hat selector from its button and taps the hat's card.</summary>
    static void OpenSelectorOn(string hat)
    {
        Game.Press("/Canvas/HatSelectorButton");
        Assert.True(Game.Shown("PopupHatSelector"));
        Game.Press(Selector + "/HatCollection/GridContent/" + hat);
    }
}
