/*
 * Checks that the currency bar's texts follow coin and gem balances after each change, and that
 * the bar and a hat price tint of a scene replaced by a reload no longer follow them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CurrencyBarTests
{
    [Fact]
    public void BarShowsTheBalancesAndFollowsEveryChange()
    {
        PlayerManager player = Game.NewPlayer();
        Text coins = GameObject.Find("/Canvas/Currencies/Coins").GetComponent<Text>();
        Text gems = GameObject.Find("/Canvas/Currencies/Gems").GetComponent<Text>();
        // Each check waits 1.5 seconds of game time for the bar to catch up with the balances.
        Engine.RunSeconds(1.5f);
        Assert.Equal("10", coins.text);
        Assert.Equal("0", gems.text);

        player.GiveCoins(90);
        player.GiveGems(7);
        Engine.RunSeconds(1.5f);
        // 10 + 90 = 100 coins and 0 + 7 = 7 gems.
        Assert.Equal("100", coins.text);
        Assert.Equal("7", gems.text);

        player.SpendCoins(30);
        player.SpendGems(2);
        Engine.RunSeconds(1.5f);
        // 100 - 30 = 70 coins and 7 - 2 = 5 gems.
        Assert.Equal("70", coins.text);
        Assert.Equal("5", gems.text);
    }

    [Fact]
    public void TheBarAndAPriceTintOfAReplacedSceneFollowTheBalancesNoMore()
    {
        PlayerManager player = Game.NewPlayer();
        Text coins = GameObject.Find("/Canvas/Currencies/Coins").GetComponent<Text>();
        Game.Press("/Canvas/HatSelectorButton");
        Game.Press("/Canvas/PopupController/PopupHatSelector/HatCollection/GridContent/HAT_002");
        NotEnoughCoinsTextTinting tint = Game.Popup("PopupHatSelector").GetComponentsInChildren<NotEnoughCoinsTextTinting>()[0];
        // With 10 coins the HAT_002 price shows in the not-enough color.
        Assert.Equal(tint.notEnoughColor, tint.textToTint.color);

        Game.ReloadMain();
        player.GiveCoins(290);
        Engine.RunSeconds(1.5f);
        Assert.Equal("10", coins.text);
        // Even after 290 more coins, the old scene's text stays "10" and its tint keeps the
        // not-enough color.
        Assert.Equal(tint.notEnoughColor, tint.textToTint.color);
    }
}
