/*
 * Tests the world select. With three toys MACHINE_0002 becomes playable, and playing it makes it
 * current and reloads the main scene with its machine. Returning to the first machine restores its
 * earlier contents. The file also checks the name paper's scale after quick turns, and that a
 * locked machine shows its unlock text without changing the current one. Play presses through the
 * world select and waits for the reloaded machine.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WorldTests
{
    [Fact]
    public void UnlockedMachineBecomesCurrentAndMainSceneReloadsWithIt()
    {
        PlayerManager player = Game.NewPlayer();
        // Three toys are what MACHINE_0002 needs, as the locked text below states.
        foreach (string toy in new[] { "TOY_001", "TOY_002", "TOY_003" }) player.GrantItem(toy);
        Assert.True(Singleton<MachineManager>.Instance.IsMachinePlayable("MACHINE_0002"));
        // The contents are taken before leaving, so the return can be compared with them.
        string[] first = ClawTests.Contents();
        Play("RightButton", "Machine_0002");
        Assert.Equal("MACHINE_0002", player.GetCurrentMachine());
        Assert.Null(GameObject.Find("/Machine/Machine_0001(Clone)"));
        // Its first visit fills it from its own content.
        Assert.All(ClawTests.Items().Where(e => e.isEgg), e => Assert.EndsWith("_02", e.dataId.value));

        Play("LeftButton", "Machine_0001");
        Assert.Equal(first, ClawTests.Contents());
    }

    /// <summary>Opens the world select, turns to the next world with this button, plays it, and
    /// runs until its machine is filled.</summary>
    static void Play(string button, string machine)
    {
        Game.Press("/Canvas/WorldButton");
        Game.Press("/Canvas/WorldSelect/" + button);
        Game.Press("/Canvas/WorldSelect/PlayButton");
        Engine.Run(2);
        // Waits up to 3000 for MainScene, the named machine clone and 11 items together.
        Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "MainScene" && GameObject.Find("/Machine/" + machine + "(Clone)") != null
            && ClawTests.Items().Length == 11, 3000));
    }

    [Fact]
    public void TheNamePaperGrowsBackAfterQuickTurns()
    {
        Game.NewPlayer();
        Game.Press("/Canvas/WorldButton");
        Game.Press("/Canvas/WorldSelect/RightButton");
        Game.Press("/Canvas/WorldSelect/LeftButton");
        Engine.RunSeconds(1f);
        // The paper's height must be back at 1 after turns pressed back to back.
        Assert.Equal(1f, GameObject.Find("/Canvas/WorldSelect/WorldSelectMachine/paperCanvas").transform.localScale.y);
    }

    [Fact]
    public void LockedMachineExplainsItsToysAndIsNotMadeCurrent()
    {
        PlayerManager player = Game.NewPlayer();
        player.GrantItem("TOY_001");
        Game.Press("/Canvas/WorldButton");
        Game.Press("/Canvas/WorldSelect/RightButton");
        Game.Press("/Canvas/WorldSelect/RightButton");
        Game.Press("/Canvas/WorldSelect/PlayButton");

        Assert.True(Game.Shown("PopupWorldLocked"));
        Text description = Game.Popup("PopupWorldLocked").transform.Find("description").GetComponent<Text>();
        Assert.Equal("Ocean Bay is locked. Collect 3 toys in Toy Town to unlock Ocean Bay.", description.text);
        Assert.False(Singleton<MachineManager>.Instance.IsMachinePlayable("MACHINE_0002"));
        Assert.Equal("MACHINE_0001", player.GetCurrentMachine());
        // Thirty more runs still find Machine_0001, so no scene switch followed.
        Engine.Run(30);
        Assert.NotNull(GameObject.Find("/Machine/Machine_0001(Clone)"));
    }
}
