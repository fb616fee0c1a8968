/*
 * Tests that the "REWARD_DEBUG" reward id grants coins, gems, a toy and a hat, with one popup per
 * reward. The first test checks the order, and that a reward is credited only once its own popup
 * shows. The second draws the same rewards at random and closes whichever popup is up. StoreTests
 * also uses Close.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RewardTests
{
    [Fact]
    public void BundleGrantsCoinsGemsToyAndHatEachInItsPopupOneAfterAnother()
    {
        PlayerManager player = Game.NewPlayer();
        Singleton<RewardManager>.Instance.RewardPlayer("REWARD_DEBUG");
        Engine.Run(2);

        Assert.True(Game.Shown("PopupGetCoin"));
        // 110 is the new player's 10 coins plus the reward's 100. Gems are still 0 because the gem
        // grant waits for the gem popup.
        Assert.Equal(110, player.GetCoins());
        Assert.Equal(0, player.GetPremiumCurrency());
        Close("PopupGetCoin");

        Assert.True(Game.Shown("PopupGetGem"));
        Assert.Equal(5, player.GetPremiumCurrency());
        Assert.False(player.HasItem("TOY_006"));
        Close("PopupGetGem");

        Assert.True(Game.Shown("PopupCollectEgg"));
        Assert.True(player.HasItem("TOY_006"));
        Assert.False(player.HasHat("HAT_004"));
        Close("PopupCollectEgg");

        Assert.True(Game.Shown("PopupGetHat"));
        Assert.True(player.HasHat("HAT_004"));
        Close("PopupGetHat");
        // Closing the hat popup leaves no popup open, so the chain stops after four.
        Assert.Equal(0, Singleton<PopupManager>.Instance.GetOpenPopupsAmount());
    }

    [Fact]
    public void RandomRewardsAreDrawnWithoutRepeatAndAllQueuedBehindTheFirst()
    {
        PlayerManager player = Game.NewPlayer();
        int coins = player.GetCoins();
        // One more than the id has: each of its four is drawn once.
        Singleton<RewardManager>.Instance.RewardPlayerRandomAmountOfRewards("REWARD_DEBUG", 5);
        Engine.Run(2);
        // Drawn in any order, the hat among them: each close must bring the next one.
        for (int i = 0; i < 4; i++)
            Close(new List<string> { "PopupGetCoin", "PopupGetGem", "PopupCollectEgg", "PopupGetHat" }.Find(Game.Shown));

        Assert.Equal(coins + 100, player.GetCoins());
        Assert.Equal(5, player.GetPremiumCurrency());
        Assert.True(player.HasItem("TOY_006"));
        Assert.True(player.HasHat("HAT_004"));
    }

    /// <summary>Presses a popup's Close button and lets its hide run out.</summary>
    internal static void Close(string popup)
    {
        Game.Press("/Canvas/PopupController/" + popup + "/Popup/Panel/Close");
        // The 0.3 s run lets the closing popup finish, so the next queued one is up when the
        // caller checks.
        Engine.RunSeconds(0.3f);
    }
}
