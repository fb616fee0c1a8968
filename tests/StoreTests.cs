/*
 * Tests the store popup. Coin rows are bought with gems through PopupBuyCoins. Gem rows and the
 * starter pack go to billing and pay out only when UnityPurchasing.Pay answers. The premium rows
 * appear once the game goes online. Row finds a store row by its displayed amount, and GoOnline
 * resets the init flag, presses the retry button and starts billing again. Several tests set
 * private fields by reflection and call ReloadMain, so the scene starts in the chosen state.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class StoreTests
{
    const string BuyCoins = "/Canvas/PopupController/PopupBuyCoins/Popup/Panel/PayButton";
    /// <summary>
    /// GameObject.Find skips inactive objects, so a null for this path means the retry panel is
    /// hidden.
    /// </summary>
    const string Online = "/Canvas/PopupController/PopupStore/Popup/Panel/NoConnection/OnlineButton";

    [Fact]
    public void CoinsAreBoughtWithGemsFromTheStore()
    {
        PlayerManager player = Game.NewPlayer();
        // The 100 coin row costs 10 gems: 15 gems leave 5, and 10 + 100 coins make 110.
        player.GiveGems(15);
        Game.Press("/Canvas/StoreButton");
        Assert.True(Game.Shown("PopupStore"));
        Assert.Null(GameObject.Find(Online));
        Game.Press(Row("100").transform);
        Assert.True(Game.Shown("PopupBuyCoins"));
        Game.Press(BuyCoins);

        Assert.Equal(110, player.GetCoins());
        Assert.Equal(5, player.GetPremiumCurrency());
        Assert.True(Game.Shown("PopupGetCoin"));
        Assert.False(Game.Shown("PopupBuyCoins"));
    }

    [Fact]
    public void CoinsAreRefusedWithoutEnoughGems()
    {
        PlayerManager player = Game.NewPlayer();
        // 9 gems is one short of the 10 the row costs, so nothing is spent and only the buy popup
        // closes.
        player.GiveGems(9);
        Game.Press("/Canvas/StoreButton");
        Game.Press(Row("100").transform);
        Game.Press(BuyCoins);

        Assert.Equal(10, player.GetCoins());
        Assert.Equal(9, player.GetPremiumCurrency());
        Assert.False(Game.Shown("PopupBuyCoins"));
        Assert.False(Game.Shown("PopupGetCoin"));
        Assert.True(Game.Shown("PopupStore"));
    }

    [Fact]
    public void RealMoneyPackGoesToBillingWhichAnswersUnpaidUntilPaid()
    {
        PlayerManager player = Game.NewPlayer();
        Game.Press("/Canvas/StoreButton");
        Game.Press(Row("10").transform);

        // Pressing a real-money row grants nothing and opens no blocking overlay. The 10 gems
        // arrive when Pay reports the purchase complete.
        Assert.Equal(0, player.GetPremiumCurrency());
        Assert.False(Game.Shown("PopupBlockingOverlay"));
        Assert.Equal(PurchaseProcessingResult.Complete, UnityPurchasing.Pay("gem_0_99"));
        Assert.Equal(10, player.GetPremiumCurrency());
    }

    [Fact]
    public void GemGainAfterAnUnpaidPackOpensNoGemPopup()
    {
        PlayerManager player = Game.NewPlayer();
        Game.Press("/Canvas/StoreButton");
        Game.Press(Row("60").transform);
        Game.Press("/Canvas/PopupController/PopupStore/Popup/Panel/Close");
        // The 60 gem pack is left unpaid and the store is closed, so a plain one-gem gain must not
        // open PopupGetGem.
        player.GiveGems(1);
        Assert.False(Game.Shown("PopupGetGem"));
    }

    [Fact]
    public void ClosedSlotBarterDoesNotTakeOverTheNextCoinPurchase()
    {
        PlayerManager player = Game.NewPlayer();
        player.GiveGems(100);
        // Unlocking slot 2 opens the same PopupBuyCoins, and closing it must drop that barter. The
        // later purchase then gives 100 coins for 10 gems (100 to 90), and the free slot count
        // stays at 1.
        Game.Press("/Canvas/SlotsContainer/Slots/Slot2/UnlockGroup");
        Assert.True(Game.Shown("PopupBuyCoins"));
        Game.Press("/Canvas/PopupController/PopupBuyCoins/Popup/Panel/Close");
        Engine.RunSeconds(0.3f);

        Game.Press("/Canvas/StoreButton");
        Game.Press(Row("100").transform);
        Game.Press(BuyCoins);
        Assert.Equal(110, player.GetCoins());
        Assert.Equal(90, player.GetPremiumCurrency());
        Assert.Equal(1, player.GetFreeSlotsAmount());
    }

    [Fact]
    public void StarterPackShowsInItsLastDayAndItsPaidPurchaseGrantsTheLimitedSale()
    {
        PlayerManager player = Game.NewPlayer();
        // A start one day back puts the starter pack in its last day, and ReloadMain makes the
        // scene read that start.
        player.player.StartedPlaying = DateTime.Now.AddDays(-1);
        Game.ReloadMain();
        GameObject button = GameObject.Find("/Canvas/LimitedOffer/StarterPackButton");
        Assert.True(Singleton<NotificationButtonManager>.Instance.HasBeenNotified(NotificationButtonManager.NotifyButtons.STARTER_PACK_OFFER));
        Assert.True(button.activeSelf);
        Assert.NotNull(GameObject.Find("/Canvas/LimitedOffer/StarterPackButton/Notify/Badge"));
        Assert.NotEqual(0, GameObject.Find("/Canvas/NotifyIndicator/Grid").transform.childCount);

        Game.Press(button.transform);
        Assert.True(Game.Shown("PopupStarterPack"));
        Game.Press("/Canvas/PopupController/PopupStarterPack/Popup/Panel/BuyButton");
        // The buy button alone grants nothing: coins stay at 10, there is no hat, and the offer
        // stays up.
        Assert.Equal(10, player.GetCoins());
        Assert.False(player.HasHat("HAT_005"));
        Assert.True(button.activeSelf);
        Assert.True(Singleton<NotificationButtonManager>.Instance.HasBeenNotified(NotificationButtonManager.NotifyButtons.STARTER_PACK_OFFER));

        UnityPurchasing.Pay("limited_sale_2_99");
        Engine.Frame();
        // Once paid, the sale gives 1000 coins (10 to 1010), then 50 gems, then HAT_005, each
        // after the previous popup closes. No limited offer remains afterwards.
        Assert.Equal(1010, player.GetCoins());
        RewardTests.Close("PopupGetCoin");
        Assert.Equal(50, player.GetPremiumCurrency());
        RewardTests.Close("PopupGetGem");
        Assert.True(player.HasHat("HAT_005"));
        Assert.Null(player.CalculateTimeLimitedOffer());
    }

    [Fact]
    public void GoingOnlineFromTheStoreListsThePremiumRows()
    {
        Game.NewPlayer();
        // A start made offline: no connection, and billing not up.
        FieldInfo connected = typeof(InitializationManager).GetField("internetConnected", BindingFlags.Instance | BindingFlags.NonPublic);
        // Both fields are private: the instance flag says there is no connection, and setting the
        // static store controller to null leaves billing not started.
        connected.SetValue(Singleton<InitializationManager>.Instance, false);
        typeof(IAPController).GetField("m_StoreController", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Game.ReloadMain();
        Game.Press("/Canvas/StoreButton");
        Assert.Null(Row("10"));

        GoOnline();
        Assert.True(Singleton<InitializationManager>.Instance.IsConnectionReady());
        foreach (string gems in new[] { "10", "60", "400" }) Assert.NotNull(Row(gems));
        Assert.Null(GameObject.Find(Online));
    }

    [Fact]
    public void RetryingOnlineWhileOnlineIsNotAnsweredAsOffline()
    {
        Game.NewPlayer();
        var heard = new System.Collections.Generic.List<bool>();
        // Every value passed to OnGoingOnline is recorded; a false would mean a retry was answered
        // as offline.
        InitializationManager.GoingOnline listen = heard.Add;
        Singleton<InitializationManager>.Instance.OnGoingOnline += listen;
        PopupStoreController store = Game.Popup<PopupStoreController>("PopupStore");
        store.ButtonOnline();
        store.ButtonOnline();
        Engine.Run(2);
        // Unsubscribing before the assert keeps the singleton from holding on to this list after
        // the test.
        Singleton<InitializationManager>.Instance.OnGoingOnline -= listen;
        Assert.DoesNotContain(false, heard);
    }

    [Fact]
    public void GoingOnlineAfterAnOnlineStartListsNoPremiumRowTwice()
    {
        Game.NewPlayer();
        // Online, but billing not up: the premium rows are listed and hidden behind the retry.
        typeof(IAPController).GetField("m_StoreController", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Game.ReloadMain();
        Game.Press("/Canvas/StoreButton");
        Assert.NotNull(GameObject.Find(Online));

        GoOnline();
        // Assert.Single fails on zero rows or two rows showing 10, so rows listed before the retry
        // must not be added again.
        Assert.Single(Game.Popup("PopupStore").GetComponentsInChildren<StoreItemController>(), row => row.transform.Find("currencyValue").GetComponent<Text>().text == "10");
        Assert.Null(GameObject.Find(Online));
    }

    /// <summary>The retry button, then billing coming up with the connection; the game goes online
    /// once a run, so each test starts it anew.</summary>
    static void GoOnline()
    {
        // The flag is reset so that the press starts the online init again in this test.
        typeof(InitializationManager).GetField("startingInitThingsInternet", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Singleton<InitializationManager>.Instance, false);
        Game.Press(Online);
        Singleton<IAPController>.Instance.Init();
        Engine.Run(3);
    }

    /// <summary>The store row that gives this amount.</summary>
    static StoreItemController Row(string amount)
    {
        // GetComponentsInChildren without includeInactive skips inactive rows, so a hidden row
        // counts as absent. A null return means no active row shows this amount.
        foreach (StoreItemController row in Game.Popup("PopupStore").GetComponentsInChildren<StoreItemController>())
            if (row.transform.Find("currencyValue").GetComponent<Text>().text == amount) return row;
        return null;
    }
}
