using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class ClawTests
{
    const string ResetPopup = "/Canvas/PopupController/PopupResetMachine/Popup/Panel/";

    [Fact]
    public void ClawRoundSteersFallsGrabsReturnsAndPays()
    {
        PlayerManager player = Game.NewPlayer();
        Machine("Coin", "COIN_02", 1.5f);
        Entity claw = Game.Entities.playerEntity, coin = Items().Single();

        List<string> phases = Round(coin);

        Assert.Equal(1.5f, claw.view.value.transform.position.x, 1);
        // The reward phase starts and ends within one frame: the coin it pays shows it ran.
        Assert.Equal(new[] { "Moving", "Falling", "Grabbing", "Returning", "Moving" }, phases);
        Assert.Equal(60, player.GetCoins());
        Assert.Empty(Items());
        Close("PopupGetCoin");

        // The fall that the contact ended does not time out later (1.7 s on the clock).
        System.Threading.Thread.Sleep(1800);
        Engine.Run(2);
        Assert.False(claw.isGrabbingPhase);
        Assert.True(claw.isMovingPhase);
    }

    [Fact]
    public void PrizesGoToTheirPlaceWithTheirPopupsAndCountGrabTasks()
    {
        PlayerManager player = Game.NewPlayer();
        player.player.eggsOpenedAllTime = 3;
        foreach (string task in new[] { "TASK_GRAB_EGG_5", "TASK_GRAB_COINS_5", "TASK_GRAB_GEMS_2" })
            player.GetDailyTasksAssigned()[task] = DailyTaskManager.Instance.GetTaskById(task);
        Machine("Egg", "EGG_RARE_01", -1.5f, "Coin", "COIN_01", 0f, "Gem", "GEM_01", 1.5f);

        Round(Items().Single(e => e.isEgg));
        Assert.Equal("EGG_RARE_01", player.GetSlotContent(0).element);
        Assert.NotNull(GameObject.Find("/Canvas/SlotsContainer/Slots/Slot1").transform.Find("Item(Clone)"));
        Assert.True(Game.Shown("PopupGetEgg"));
        Close("PopupGetEgg");

        Round(Items().Single(e => e.isCoin));
        Assert.Equal(20, player.GetCoins());
        Assert.True(Game.Shown("PopupGetCoin"));
        // The grant saves the machine: the prize the claw holds is no longer in it.
        Assert.DoesNotContain(Saved(), i => i.itemType == "Coin");
        Close("PopupGetCoin");

        Round(Items().Single(e => e.isGem));
        Assert.Equal(1, player.GetPremiumCurrency());
        Assert.True(Game.Shown("PopupGetGem"));
        Close("PopupGetGem");

        foreach (string type in new[] { "GRAB_EGG", "GRAB_COINS", "GRAB_GEMS" }) Assert.Equal(1, player.GetDailyTasks()[type]);
        Assert.True(Game.Entities.playerEntity.isMovingPhase);
    }

    [Fact]
    public void GrabbedPinataPaysACoinATapUntilItsUsesRunOut()
    {
        PlayerManager player = Game.NewPlayer();
        Machine("Pinata", "PINATA_01", -1f);
        Entity claw = Game.Entities.playerEntity, pinata = Items().Single();

        Round(pinata);
        Assert.True(claw.isInteractingPhase);
        Assert.False(claw.isMovingPhase);

        for (int tap = 1; tap <= 10; tap++)
        {
            Assert.True(pinata.hasView);
            Vector3 at = Camera.main.WorldToViewportPoint(pinata.view.value.transform.position);
            Input.AddTouch(new Touch { position = new Vector2(at.x * Screen.width, at.y * Screen.height), phase = TouchPhase.Began });
            Engine.Run(2);
            Assert.Equal(10 + tap, player.GetCoins());
        }
        Assert.False(pinata.hasView);
        Assert.Empty(Items());
        Assert.False(claw.isInteractingPhase);
        Assert.True(claw.isMovingPhase);
    }

    [Fact]
    public void EmptyMachineIsFilledFromItsWeightsSavedAndRestoredWhereItWas()
    {
        PlayerManager player = Game.NewPlayer();
        // The weighted pick answers an index even when the roll passes every weight.
        Assert.Equal(0, Jalvinix.Common.Utils.ReturnRandomElementWithWeight(new List<int> { 50 }, 1000));

        var weighted = ContentData.GetContentForActualMachine().Select(c => c.entityId).ToList();
        string[] filled = Contents();
        Assert.Equal(11, filled.Length);
        Assert.Single(filled, c => c.StartsWith("PINATA_01"));
        Assert.All(filled.Where(c => !c.StartsWith("PINATA")), c => Assert.Contains(c.Split(' ')[0], weighted));
        Assert.Equal(11, Saved().Count);

        // An egg in a slot is put back at the start, before the machine is.
        player.GrantEgg("EGG_RARE_01", 0, 0);
        player.player = null;
        Game.RestartPlayer();
        Game.ReloadMain();

        Assert.Equal(filled, Contents());
    }

    [Fact]
    public void MachineResetReplacesTheContentsForItsPriceForFreeOrWhenItsTimeIsUp()
    {
        PlayerManager player = Game.NewPlayer();
        player.GiveGems(7);
        ViewController[] before = Views();

        Game.Press("/Canvas/ResetMachineButton");
        Assert.True(Game.Shown("PopupResetMachine"));
        Assert.Null(GameObject.Find(ResetPopup + "FreeResetButton"));
        Game.Press(ResetPopup + "PaidResetButton");
        Engine.Run(3);
        Assert.False(Game.Shown("PopupResetMachine"));
        Assert.Equal(2, player.GetPremiumCurrency());
        Assert.Equal(1, player.GetCurrentMachineResets());
        Assert.Equal(11, Views().Length);
        Assert.Empty(Views().Intersect(before));

        // The popup takes no other reset while the timer shows its resetting message.
        Engine.RunSeconds(4f);
        player.GrantFreeReset();
        before = Views();
        Game.Press("/Canvas/ResetMachineButton");
        Assert.Null(GameObject.Find(ResetPopup + "PaidResetButton"));
        Game.Press(ResetPopup + "FreeResetButton");
        Engine.Run(3);
        Assert.Equal(0, player.GetFreeResetsAmount());
        Assert.Equal(2, player.GetPremiumCurrency());
        Assert.Equal(2, player.GetCurrentMachineResets());
        Assert.Equal(11, Views().Length);
        Assert.Empty(Views().Intersect(before));

        // On the next start the timer resets a machine whose time since the last reset is up.
        player.player.timeOfLastReset = DateTime.Now.AddMinutes(-11);
        Machine("Gem", "GEM_01", 0.5f);
        Assert.Equal(3, player.GetCurrentMachineResets());
        Assert.Equal(11, Items().Length);
        Assert.DoesNotContain(Items(), e => e.view.value.transform.position.x == 0.5f);
    }

    [Fact]
    public void PayingCoinsToPlayStartsTheDrop()
    {
        PlayerManager player = Game.NewPlayer();
        // Nothing in the game opens this popup (the grab button drops the claw for free).
        Game.Popup<PopupBaseController>("PopupChargeCoinsPerPlay").ToggleVisibility();

        Game.Press(Game.Popup("PopupChargeCoinsPerPlay").transform.Find("Popup/Panel/AcceptButton"));

        Assert.Equal(9, player.GetCoins());
        Assert.True(Game.Entities.playerEntity.isFallingPhase);
        Assert.False(Game.Shown("PopupChargeCoinsPerPlay"));
    }

    [Fact]
    public void RefusedWithoutTheCurrencyOrAFreeSlot()
    {
        PlayerManager player = Game.NewPlayer();
        Machine("Egg", "EGG_COMMON_01", 0f);
        Entity egg = Items().Single();

        // A reset without the gems opens the store and leaves the machine as it is.
        Game.Press("/Canvas/ResetMachineButton");
        Game.Press(ResetPopup + "PaidResetButton");
        Engine.Run(3);
        Assert.True(Game.Shown("PopupStore"));
        Assert.False(Game.Shown("PopupResetMachine"));
        Assert.Equal(0, player.GetCurrentMachineResets());
        Assert.Equal(new[] { egg }, Items());
        Close("PopupStore");

        // Playing without the coins charges nothing and drops nothing.
        player.SpendCoins(10);
        Game.Popup<PopupBaseController>("PopupChargeCoinsPerPlay").ToggleVisibility();
        Game.Press(Game.Popup("PopupChargeCoinsPerPlay").transform.Find("Popup/Panel/AcceptButton"));
        Assert.Equal(0, player.GetCoins());
        Assert.True(Game.Shown("PopupChargeCoinsPerPlay"));
        Assert.True(Game.Entities.playerEntity.isMovingPhase);
        Close("PopupChargeCoinsPerPlay");

        // With the only open slot taken, a grabbed egg is let go and stays in the machine.
        player.GrantEgg("EGG_RARE_01", 0, 0);
        Round(egg);
        Assert.Equal("EGG_RARE_01", player.GetSlotContent(0).element);
        Assert.False(Game.Shown("PopupGetEgg"));
        Assert.Equal(new[] { egg }, Items());
        Assert.False(egg.isGrabbed);
        Assert.True(Game.Entities.playerEntity.isMovingPhase);
    }

    // ---- helpers

    /// <summary>Puts these saved contents (type, id, x, ...) in the current machine on the spawn
    /// points' row, and loads MainScene again so that the machine restores them.</summary>
    static void Machine(params object[] contents)
    {
        var items = new List<ItemPlayerData>();
        for (int i = 0; i < contents.Length; i += 3)
            items.Add(new ItemPlayerData { itemType = (string)contents[i], dataId = (string)contents[i + 1], positionX = (float)contents[i + 2], positionY = -2.5f, quaternionW = 1f });
        Game.Player.player.itemsInTheMachineByMachine[Game.Player.GetCurrentMachine()] = items;
        Game.ReloadMain();
    }

    public static Entity[] Items() { return Game.Entities.GetGroup(Matcher.AllOf(GameMatcher.Item, GameMatcher.View)).GetEntities(); }

    static ViewController[] Views() { return Items().Select(e => e.view.value).ToArray(); }

    /// <summary>What the machine holds, sorted: "id x y" of each item.</summary>
    public static string[] Contents()
    {
        return Items().Select(e => e.dataId.value + " " + e.view.value.transform.position.x.ToString("0.00") + " " + e.view.value.transform.position.y.ToString("0.00"))
            .OrderBy(s => s, StringComparer.Ordinal).ToArray();
    }

    static List<ItemPlayerData> Saved() { return Game.Player.player.itemsInTheMachineByMachine[Game.Player.GetCurrentMachine()]; }

    static void Close(string popup) { Game.Press(Game.Popup(popup).transform.Find("Popup/Panel/Close")); }

    /// <summary>Plays a round on the item as a player does and runs until it is over; the claw's
    /// phases, in turn.</summary>
    static List<string> Round(Entity item)
    {
        Entity claw = Game.Entities.playerEntity;
        var phases = new List<string>();
        Action seen = () =>
        {
            string phase = claw.isMovingPhase ? "Moving" : claw.isFallingPhase ? "Falling" : claw.isGrabbingPhase ? "Grabbing"
                : claw.isReturningPhase ? "Returning" : claw.isRewardPhase ? "Reward" : claw.isInteractingPhase ? "Interacting" : "None";
            if (phases.Count == 0 || phases[phases.Count - 1] != phase) phases.Add(phase);
        };
        Program.Drop(item, seen);
        Engine.RunUntil(() => { seen(); return claw.isMovingPhase || claw.isInteractingPhase; }, 500);
        Engine.Run(2);
        seen();
        return phases;
    }
}
