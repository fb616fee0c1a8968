/*
 * Drives the game through its ad flows. The static ad button appears after a few seconds and its
 * watched ad pays coins. A flying ad button appears later, goes while the AdManager reports no ads
 * and returns once it is initialized again. Watching an ad from the coin-prize popup adds to the
 * prize.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class AdTests
{
    const string Confirm = "/Canvas/PopupController/PopupConfirmAdWatch";

    [Fact]
    public void AdButtonsShowWhenAdsAreReadyAndAWatchedAdPaysItsCoins()
    {
        PlayerManager player = Game.NewPlayer();
        // The static ad button is looked for only after six seconds of game time have run.
        Engine.RunSeconds(6f);
        Assert.True(GameObject.Find("/Canvas/StaticAdButton/ButtonContainer") != null);
        Game.Press("/Canvas/StaticAdButton/ButtonContainer");
        Assert.True(Game.Shown("PopupConfirmAdWatch"));
        Game.Press(Confirm + "/Popup/Panel/WatchButton");
        // A new player starts with 10 coins, so 20 means the watched ad paid 10 coins.
        Assert.Equal(20, player.GetCoins());
        Assert.True(Game.Shown("PopupGetCoin"));
        Assert.False(Game.Shown("PopupConfirmAdWatch"));
        Assert.False(Game.Shown("PopupBlockingOverlay"));
        RewardTests.Close("PopupGetCoin");

        // Twenty-five more seconds, 31 in all, is the same wait the next test uses before a flying
        // button is there.
        Engine.RunSeconds(25f);
        GameObject flying = FlyingButton();
        Assert.NotNull(flying);
        Game.Press(flying.transform);
        Assert.True(Game.Shown("PopupConfirmAdWatch"));
        Game.Press(Confirm + "/Popup/Panel/WatchButton");
        Engine.Run(2);
        // A second ad pays another 10: 20 becomes 30, and two frames later the flying button is
        // gone.
        Assert.Equal(30, player.GetCoins());
        Assert.Null(FlyingButton());
    }

    [Fact]
    public void AFlyingAdButtonWhoseAdRunsOutGoesAndComesBackOnceAdsAreReadyAgain()
    {
        Game.NewPlayer();
        Engine.RunSeconds(31f);
        Assert.NotNull(FlyingButton());

        // The ad network has no ad left for a while.
        FieldInfo adsReady = typeof(AdManager).GetField("initialized", BindingFlags.Instance | BindingFlags.NonPublic);
        // The private field is found by its name, so renaming it leaves adsReady null and the test
        // fails here.
        adsReady.SetValue(Singleton<AdManager>.Instance, false);
        Engine.RunSeconds(2f);
        Assert.Null(FlyingButton());
        // The wait that follows allows 6100 frames, which is 122 seconds at 50 frames a second,
        // just past the 120-second longest wait.
        Singleton<AdManager>.Instance.Initialize();
        // The next one within the longest wait, 120 seconds (50 frames a second).
        Assert.True(Engine.RunUntil(() => FlyingButton() != null, 6100));
    }

    [Fact]
    public void WatchingAnAdForTheCoinPrizeMultipliesIt()
    {
        PlayerManager player = Game.NewPlayer();
        PopupGetCoinController popup = Game.Popup<PopupGetCoinController>("PopupGetCoin");
        Coin coin = Coin.Create(DAO.SearchInsideCategoryByField("Items", "Coin", "id", "COIN_02"));
        popup.Init(coin);
        // Init grants the coin at once: 10 becomes 60, so COIN_02 is worth 50.
        Assert.Equal(60, player.GetCoins());
        Engine.RunSeconds(0.3f);

        Game.Press("/Canvas/PopupController/PopupGetCoin/Popup/Panel/Boost");
        Engine.RunSeconds(0.3f);
        // The boost adds another 50 (60 to 110), so the prize is paid twice, and the popup stays
        // open with its panel active.
        Assert.Equal(110, player.GetCoins());
        Assert.True(Game.Shown("PopupGetCoin"));
        Assert.True(Game.Popup("PopupGetCoin").transform.Find("Popup").gameObject.activeSelf);
    }

    static GameObject FlyingButton()
    {
        GameObject ads = GameObject.Find("/Canvas/FlyingAds");
        // Gives the first WatchAdBehaviour under FlyingAds, or null when there is none.
        foreach (WatchAdBehaviour button in ads.GetComponentsInChildren<WatchAdBehaviour>()) return button.gameObject;
        return null;
    }
}
