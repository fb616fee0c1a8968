using System.IO;
using Xunit;

public class ProfileTests
{
    [Fact]
    public void ProgressSavedOnPauseSurvivesARestart()
    {
        PlayerManager player = Game.NewPlayer();
        player.GiveCoins(123);
        player.GrantHat("HAT_002");
        UnityEngine.Engine.Pause(true);
        Assert.True(File.Exists(player.pathToPlayerJSON));

        player.player = null;
        Game.RestartPlayer();

        Assert.Equal(133, player.GetCoins());
        Assert.True(player.HasHat("HAT_002"));
    }
}
