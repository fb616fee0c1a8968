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
        foreach (string toy in new[] { "TOY_001", "TOY_002", "TOY_003" }) player.GrantItem(toy);
        Assert.True(Singleton<MachineManager>.Instance.IsMachinePlayable("MACHINE_0002"));
        Game.Press("/Canvas/WorldButton");
        Game.Press("/Canvas/WorldSelect/RightButton");
        Game.Press("/Canvas/WorldSelect/PlayButton");

        Engine.Run(2);
        Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "MainScene" && GameObject.Find("/Machine/Machine_0002(Clone)") != null, 3000));
        Assert.Equal("MACHINE_0002", player.GetCurrentMachine());
        Assert.Null(GameObject.Find("/Machine/Machine_0001(Clone)"));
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
        Engine.Run(30);
        Assert.NotNull(GameObject.Find("/Machine/Machine_0001(Clone)"));
    }
}
