/*
 * Tests of the egg slots: hatching by timer, speeding up with coins and unlocking slots with gems,
 * and the refusals when a price can't be paid. Hatch puts an egg into the next free slot with a
 * chosen finish time, then runs a frame so the slot builds its item view. SlotItem reads that view
 * back by its clone name and gives null for an empty slot. Assign replaces today's tasks so their
 * counters start from zero. WaitRealTime polls frames against the wall clock because egg
 * countdowns follow real time.
 */
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Xunit;

public class EggTests
{
    [Fact]
    public void AnEggWhoseTimerRunsOutOpensIntoAToyAndADuplicatePaysCoins()
    {
        PlayerManager player = Game.NewPlayer();
        // Only these two tasks are assigned, so OPEN_EGGS and UNLOCK_TOYS start at zero.
        Assign("TASK_OPEN_EGGS_3", "TASK_UNLOCK_TOYS_2");
        // Two eggs are opened beforehand, and the hatch below makes the third, the count at which
        // task progress starts.
        player.IncrementEggsOpened();
        player.IncrementEggsOpened();
        // The tutorial egg holds only TOY_001; this one's wait ends in a moment.
        Hatch("EGG_TUTORIAL", DateTime.Now.AddSeconds(0.3));
        ItemController item = SlotItem(0);
        Assert.Equal(EggStatus.OPENING, item.eggInstance.eggStatus);

        // The countdown object hides once the finish time passes. Three seconds of waiting covers
        // the 0.3 s delay with margin.
        Assert.True(WaitRealTime(() => !item.transform.Find("CountDownGO").gameObject.activeSelf));
        Assert.True(item.transform.Find("ReadyToOpenGO").gameObject.activeSelf);
        // Tapping a ready egg opens it rather than offering the speed-up popup.
        Game.Press(item.transform);

        Assert.True(Game.Shown("PopupCollectEgg"));
        Assert.Equal(new[] { "TOY_001" }, player.GetcollectedToys());
        Assert.Null(player.GetSlotContent(0));
        Assert.Null(SlotItem(0));
        Assert.Equal(3, player.GetAllEggsOpened());
        Assert.Equal(1, player.GetDailyTasks()["OPEN_EGGS"]);
        Assert.Equal(1, player.GetDailyTasks()["UNLOCK_TOYS"]);
        Close("PopupCollectEgg");

        // The same toy again: its sell price in coins instead, no new toy.
        Hatch("EGG_TUTORIAL", DateTime.Now.AddSeconds(-1));
        Game.Press(SlotItem(0).transform);
        // The starting 10 coins plus 5 paid for the duplicate gives 15.
        Assert.Equal(10 + 5, player.GetCoins());
        Assert.Single(player.GetcollectedToys());
        // OPEN_EGGS counts the second egg, but UNLOCK_TOYS stays at 1 since no new toy was gained.
        Assert.Equal(2, player.GetDailyTasks()["OPEN_EGGS"]);
        Assert.Equal(1, player.GetDailyTasks()["UNLOCK_TOYS"]);
        Assert.Null(player.GetSlotContent(0));
        Close("PopupCollectEgg");
    }

    [Fact]
    public void SpeedingUpWithCoinsOpensTheEggAtOnce()
    {
        PlayerManager player = Game.NewPlayer();
        Assign("TASK_SPEEDUP_EGG_1");
        // Three eggs are opened first so the speed-up task can progress.
        for (int i = 0; i < 3; i++) player.IncrementEggsOpened();
        // A finish of DateTime.MinValue leaves the egg its whole wait, so tapping it offers the
        // speed-up popup.
        Hatch("EGG_COMMON_01", DateTime.MinValue);
        Game.Press(SlotItem(0).transform);
        Assert.True(Game.Shown("PopupSpeedUpEggHatching"));

        // A common egg with its whole wait left costs 10 coins, all a new player has.
        Game.Press(Game.Popup("PopupSpeedUpEggHatching").transform.Find("Popup/Panel/PayWithCoins"));

        Assert.Equal(0, player.GetCoins());
        Assert.Null(player.GetSlotContent(0));
        Assert.Single(player.GetcollectedToys());
        Assert.True(player.IsTaskComplete("TASK_SPEEDUP_EGG_1"));
        // The collect popup replaces the speed-up popup only after frames have run, hence one
        // second of them.
        Engine.RunSeconds(1f);
        Assert.False(Game.Shown("PopupSpeedUpEggHatching"));
        Assert.True(Game.Shown("PopupCollectEgg"));
        Close("PopupCollectEgg");
    }

    [Fact]
    public void UnlockingASlotSpendsItsGemPriceAndOpensIt()
    {
        PlayerManager player = Game.NewPlayer();
        // 12 gems against the slot's 10-gem price leaves the 2 asserted below.
        player.GiveGems(12);
        Transform slot2 = Slot(1);
        Assert.True(slot2.Find("UnlockGroup").gameObject.activeSelf);

        // The unlock group opens a purchase popup rather than paying directly.
        Game.Press(slot2.Find("UnlockGroup"));
        Assert.True(Game.Shown("PopupBuyCoins"));
        Game.Press(Game.Popup("PopupBuyCoins").transform.Find("Popup/Panel/PayButton"));

        Assert.Equal(2, player.GetPremiumCurrency());
        Assert.Equal(2, player.GetFreeSlotsAmount());
        Assert.False(slot2.Find("UnlockGroup").gameObject.activeSelf);
        // Unlocking slot 2 exposes the unlock button of slot 3, the next locked one.
        Assert.True(Slot(2).Find("UnlockGroup").gameObject.activeSelf);
        Assert.False(Game.Shown("PopupBuyCoins"));
        // Slot1 busy, the next egg goes to the new slot.
        Hatch("EGG_COMMON_01", DateTime.MinValue);
        Hatch("EGG_COMMON_01", DateTime.MinValue);
        Assert.NotNull(SlotItem(1));
    }

    [Fact]
    public void WithoutThePriceNeitherSpeedUpNorSlotUnlockHappens()
    {
        PlayerManager player = Game.NewPlayer();
        // A rare egg's speed-up costs more than the 10 coins a new player has.
        Hatch("EGG_RARE_01", DateTime.MinValue);
        Game.Press(SlotItem(0).transform);
        Game.Press(Game.Popup("PopupSpeedUpEggHatching").transform.Find("Popup/Panel/PayWithCoins"));
        // Coins are untouched, the egg is still opening and the store is shown in place of the
        // payment.
        Assert.Equal(10, player.GetCoins());
        Assert.Equal(EggStatus.OPENING, SlotItem(0).eggInstance.eggStatus);
        Assert.Empty(player.GetcollectedToys());
        Assert.True(Game.Shown("PopupStore"));
        // The store is closed first, then the speed-up popup beneath it.
        Close("PopupStore");
        Close("PopupSpeedUpEggHatching");

        // The second slot costs 10 gems; with 5 the store opens instead and nothing is spent.
        player.GiveGems(5);
        Game.Press(Slot(1).Find("UnlockGroup"));
        Game.Press(Game.Popup("PopupBuyCoins").transform.Find("Popup/Panel/PayButton"));
        Assert.Equal(5, player.GetPremiumCurrency());
        Assert.Equal(1, player.GetFreeSlotsAmount());
        Assert.True(Slot(1).Find("UnlockGroup").gameObject.activeSelf);
        Assert.False(Game.Shown("PopupBuyCoins"));
        Assert.True(Game.Shown("PopupStore"));
        Close("PopupStore");
        Assert.False(Game.Shown("PopupStore"));
    }

    /// <summary>An egg put into the next free slot as a prize is, with its hatch end.</summary>
    internal static void Hatch(string eggId, DateTime finish)
    {
        // EggToHatch takes the egg definition and its finish time. The following frame lets the
        // slot build its item view.
        Singleton<EggManager>.Instance.EggToHatch(Singleton<EggManager>.Instance.GetOneById(eggId), finish);
        Engine.Frame();
    }

    internal static void Close(string popup) { Game.Press(Game.Popup(popup).transform.Find("Popup/Panel/Close")); }

    /// <summary>
    /// The index is zero-based while slot objects are named from Slot1, so index 0 maps to Slot1.
    /// </summary>
    internal static Transform Slot(int index) { return GameObject.Find("/Canvas/SlotsContainer/Slots").transform.Find("Slot" + (index + 1)); }

    internal static ItemController SlotItem(int index)
    {
        // The item view is a prefab clone under the slot; an empty slot has none, so the result is
        // null.
        Transform item = Slot(index).Find("Item(Clone)");
        return item == null ? null : item.GetComponent<ItemController>();
    }

    /// <summary>Today's tasks set to the ones named.</summary>
    internal static void Assign(params string[] taskIds)
    {
        // Clearing first drops the tasks given at player creation, and each id is then looked up
        // in the task catalogue.
        Game.Player.player.dailyTasksAssigned.Clear();
        foreach (string id in taskIds) Game.Player.player.dailyTasksAssigned[id] = Singleton<DailyTaskManager>.Instance.GetTaskById(id);
    }

    /// <summary>Runs frames while the wall clock moves on, as egg timers go by it.</summary>
    internal static bool WaitRealTime(Func<bool> done, int ms = 3000)
    {
        Stopwatch watch = Stopwatch.StartNew();
        // Each pass sleeps 20 ms of wall time and runs one frame, stopping when done holds or ms
        // has elapsed. For example, 3000 ms allows about 150 passes.
        while (!done() && watch.ElapsedMilliseconds < ms)
        {
            Thread.Sleep(20);
            Engine.Frame();
        }
        // done is checked once more, so a condition met on the last frame still returns true.
        return done();
    }
}
