/*
 * Boots the game and checks that it reaches MainScene with its data, localization, cache, player,
 * login and egg managers ready and the claw in its moving phase.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests
{
    [Fact]
    public void BootReachesMainSceneWithEverythingReady()
    {
        Game.Boot();
        Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
        Assert.True(DAO.ready);
        Assert.True(Singleton<LocalizationManager>.Instance.IsReady());
        Assert.True(Singleton<PreFetchAndCacheThings>.Instance.IsReady());
        Assert.True(Game.Player.ready);
        Assert.True(GooglePlayManager.IsLoginReady());
        Assert.True(Singleton<EggManager>.Instance.IsReady());
        Assert.True(Game.Entities.playerEntity.isMovingPhase);
    }
}
