/*
 * Tests the share button: it hands a fixed message and a full-width screenshot to
 * NPBinding.Sharing, then shows the button again and clears the camera's target texture. The
 * second test checks that both are restored when the Share object is disabled mid-share and when
 * no overlay is set.
 */
using System.Reflection;
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

public class ShareTests
{
    [Fact]
    public void ShareButtonSendsTheMessageAndAScreenshotToTheShareSheet()
    {
        Game.NewPlayer();
        GameObject button = GameObject.Find("/Canvas/Share/ShareButton");
        Game.Press(button.transform);
        Engine.Run(3);

        Assert.Equal("Look at my toy collection!", NPBinding.Sharing.LastText);
        Assert.NotNull(NPBinding.Sharing.LastImage);
        Assert.Equal(Screen.width, NPBinding.Sharing.LastImage.width);
        Assert.True(button.activeSelf);
        Assert.Null(Camera.main.targetTexture);
    }

    [Fact]
    public void AShareCutShortOrWithoutAnOverlayLeavesTheCameraAndTheButtonReady()
    {
        Game.NewPlayer();
        GameObject share = GameObject.Find("/Canvas/Share"), button = GameObject.Find("/Canvas/Share/ShareButton");
        Game.Press(button.transform);
        // Disabling the Share object right after the press cuts the share short.
        share.SetActive(false);
        Assert.Null(Camera.main.targetTexture);
        share.SetActive(true);
        Assert.True(button.activeSelf);

        // A scene with no overlay assigned.
        typeof(ShareScreenshotBehaviour).GetField("photobombOverlay", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(share.GetComponent<ShareScreenshotBehaviour>(), null);
        Game.Press(button.transform);
        Engine.Run(3);
        Assert.True(button.activeSelf);
        Assert.Null(Camera.main.targetTexture);
    }
}
