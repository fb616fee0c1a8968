/*
 * Tests the tutorial for a new player from its first popup to step 7, checking the tutorial step
 * after each stage. It also tests that Back closes the tutorial's popups as their Close buttons
 * do. A third test covers the mascot's timed speech and the daily task toast. Egg finds a shown
 * egg entity by data id, and Grab plays a round through Program.Drop and waits for the prize
 * popup. Slots and popup closing come from EggTests.
 */
using System;
using System.Linq;
using Entitas;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
    [Fact]
    public void ANewPlayerIsWalkedThroughTheTutorialToItsEnd()
    {
        PlayerManager player = Game.NewPlayer(false);
        Assert.True(Game.Shown("PopupTutorial"));
        // The second slot stays hidden until the tutorial is done.
        Assert.False(EggTests.Slot(1).gameObject.activeSelf);
        EggTests.Close("PopupTutorial");
        Assert.Equal(1, player.GetTutorialStep());

        // The first egg: grabbed, waited for, opened.
        Grab(Egg("EGG_TUTORIAL"));
        Assert.Equal(2, player.GetTutorialStep());
        EggTests.Close("PopupGetEgg");
        ItemController first = EggTests.SlotItem(0);
        Game.Press(first.transform);
        // Pressing the slot before its time is up opens no collect popup.
        Assert.False(Game.Shown("PopupCollectEgg"));
        // Its 30 s are over.
        first.eggInstance.eggData.whenShouldItFinish = DateTime.Now;
        Game.Press(first.transform);
        Assert.Equal(new[] { "TOY_001" }, player.GetcollectedToys());
        EggTests.Close("PopupCollectEgg");
        // Collecting the toy moves the step from 2 to 4.
        Assert.Equal(4, player.GetTutorialStep());

        // The empty machine is refilled for free, and a second egg grabbed.
        Game.Press("/Canvas/ResetMachineButton");
        Game.Press("/Canvas/PopupController/PopupResetMachine/Popup/Panel/FreeResetButton");
        Entity second = null;
        // second is assigned inside the condition, so it holds the egg once RunUntil succeeds
        // within its limit of 200.
        Assert.True(Engine.RunUntil(() => (second = Egg("EGG_COMMON_01")) != null, 200));
        // The items share spawn points: only this egg stays, so the claw cannot catch a dearer one.
        foreach (Entity other in Game.Entities.GetGroup(GameMatcher.Item).GetEntities()) other.isDestroy = other != second;
        Engine.RunSeconds(1f);
        Grab(second);
        Assert.Equal(5, player.GetTutorialStep());
        EggTests.Close("PopupGetEgg");

        // Its hatching is sped up with the player's coins.
        Game.Press(EggTests.SlotItem(0).transform);
        Assert.True(Game.Shown("PopupSpeedUpEggHatching"));
        Game.Press(Game.Popup("PopupSpeedUpEggHatching").transform.Find("Popup/Panel/PayWithCoins"));
        Assert.Equal(6, player.GetTutorialStep());
        // The 10 coins spent; a second TOY_001 would pay back its 5.
        Assert.Equal(player.GetcollectedToys().Count == 1 ? 5 : 0, player.GetCoins());
        Assert.Null(player.GetSlotContent(0));
        EggTests.Close("PopupCollectEgg");

        Assert.True(player.player.tutorialDone);
        Assert.Equal(7, player.GetTutorialStep());
        Assert.True(EggTests.Slot(1).gameObject.activeSelf);
        // Both tutorial eggs count as opened.
        Assert.Equal(2, player.GetAllEggsOpened());
    }

    [Fact]
    public void BackClosesTheTutorialsPopupsAsTheirCloseButtonsDo()
    {
        PlayerManager player = Game.NewPlayer(false);
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.False(Game.Shown("PopupTutorial"));
        Assert.Equal(1, player.GetTutorialStep());
        // With the popup closed by Back, the tutorial egg still spawns.
        Assert.True(Engine.RunUntil(() => Egg("EGG_TUTORIAL") != null, 50));

        // A coin prize closed with Back points at the slots, as its Close button does.
        GameObject arrow = GameObject.Find("/Canvas/SlotsContainer").transform.Find("tutorialArrow").gameObject;
        // The coin popup is opened directly with COIN_01, and the arrow is still hidden after it
        // shows.
        Game.Popup<PopupGetCoinController>("PopupGetCoin").Init(Coin.Create(DAO.SearchInsideCategoryByField("Items", "Coin", "id", "COIN_01")), false, true);
        Engine.Run(2);
        Assert.False(arrow.activeSelf);
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.False(Game.Shown("PopupGetCoin"));
        Assert.True(arrow.activeSelf);
    }

    [Fact]
    public void TheMascotSpeaksForItsTimeAndTaskProgressToasts()
    {
        PlayerManager player = Game.NewPlayer();
        ClawbertTalkController clawbert = Util.GetClawbertSpeakObject();
        Util.ClawbertSpeak("hello", 1f);
        Assert.True(clawbert.isClawbertTalking);
        Assert.Equal("hello", clawbert.transform.Find("talkText").GetComponent<Text>().text);
        // At 0.9 s of a 1 s line the mascot is still talking; at 1.1 s it has stopped and hidden
        // the bubble.
        Engine.RunSeconds(0.9f);
        Assert.True(clawbert.isClawbertTalking);
        Engine.RunSeconds(0.2f);
        Assert.False(clawbert.isClawbertTalking);
        Assert.False(clawbert.transform.Find("bubble").gameObject.activeSelf);

        EggTests.Assign("TASK_OPEN_EGGS_3");
        // Opening three eggs does not move the task. Only the single IncreaseDailyTaskWithType
        // call below counts, and the toast reports it as 1 / 3.
        for (int i = 0; i < 3; i++) player.IncrementEggsOpened();
        // transform.Find reaches the toast while it is inactive, which GameObject.Find would not.
        GameObject toast = GameObject.Find("/Canvas/ToastTaskProgress").transform.Find("FloatingNotify").gameObject;
        player.IncreaseDailyTaskWithType("OPEN_EGGS");
        Assert.True(Engine.RunUntil(() => toast.activeSelf, 50));
        Assert.Equal("1 / 3", toast.transform.Find("amountText").GetComponent<Text>().text);
        Assert.True(Engine.RunUntil(() => !toast.activeSelf, 200));
    }

    static Entity Egg(string id)
    {
        // hasView and hasDataId are checked before dataId is read. The result is null when no egg
        // matches.
        return Game.Entities.GetGroup(GameMatcher.Egg).GetEntities().FirstOrDefault(e => e.hasView && e.hasDataId && e.dataId.value == id);
    }

    /// <summary>Plays a round on the item as a player does and runs until the prize popup is up.</summary>
    static void Grab(Entity item)
    {
        Program.Drop(item);
        Assert.True(Engine.RunUntil(() => Game.Shown("PopupGetEgg"), 500));
        // The extra half second runs before the caller closes the prize popup.
        Engine.RunSeconds(0.5f);
    }
}
