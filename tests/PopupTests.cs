/*
 * Tests of the popup stack and the simple popups: the fun prompt leading to rate-us, the quit
 * popup, the link buttons, back-key handling, and a popup reopened while it is closing. Back
 * closes the top open popup first and, once none is open, toggles the quit popup. The Back helper
 * sends the escape key and runs one frame.
 */
using UnityEngine;
using Xunit;

public class PopupTests
{
    const string Popups = "/Canvas/PopupController/";

    [Fact]
    public void FunRateUsQuitAndLinksOpenCloseAndOpenTheCatalogueUrls()
    {
        PlayerManager player = Game.NewPlayer();
        // ToggleVisibility shows the popup directly, without any button leading to it.
        Fun().ToggleVisibility();
        Game.Press(Popups + "PopupFun/Popup/Panel/NoButton");
        Assert.False(Game.Shown("PopupFun"));
        Fun().ToggleVisibility();
        Game.Press(Popups + "PopupFun/Popup/Panel/YesButton");
        Assert.False(Game.Shown("PopupFun"));
        Assert.True(Game.Shown("PopupRateUS"));

        Game.Press(Popups + "PopupRateUS/Popup/Panel/RateButton");
        Assert.False(Game.Shown("PopupRateUS"));
        Assert.Equal("https://example.com/store", Application.lastOpenedURL);
        // Restarting from the saved data shows that the rating was recorded, so rate-us is no
        // longer offered.
        player.player = null;
        Game.RestartPlayer();
        Assert.False(player.ShowRateUs());

        Util.ToggleQuitGamePopup();
        Game.Press(Popups + "PopupQuitGame/Popup/Panel/Close");
        Assert.False(Game.Shown("PopupQuitGame"));
        // Close only hides the popup; a quit is requested by the quit button alone.
        Assert.False(Application.quitRequested);
        Util.ToggleQuitGamePopup();
        Game.Press(Popups + "PopupQuitGame/Popup/Panel/QuitButton");
        Assert.True(Application.quitRequested);
        // The flag is reset and the popup toggled off again so later tests start without either.
        Application.quitRequested = false;
        Util.ToggleQuitGamePopup();

        Game.Press("/Canvas/Links/FacebookButton");
        Assert.Equal("https://example.com/social", Application.lastOpenedURL);
        Game.Press("/Canvas/Links/RateUsButton");
        Assert.Equal("https://example.com/store", Application.lastOpenedURL);
    }

    [Fact]
    public void BackClosesTheTopPopupThenTogglesTheQuitPopup()
    {
        Game.NewPlayer();
        Game.Press("/Canvas/SettingsButton");
        // The menu is opened over settings, giving back two popups to unwind, top first.
        Game.Press("/Canvas/MenuButton");
        Assert.True(Game.Shown("PopupMenu"));

        Back();
        Assert.False(Game.Shown("PopupMenu"));
        Assert.True(Game.Shown("PopupSettings"));
        Back();
        Assert.False(Game.Shown("PopupSettings"));
        Back();
        Assert.True(Game.Shown("PopupQuitGame"));
        Back();
        Assert.False(Game.Shown("PopupQuitGame"));
        // Toggling the quit popup off leaves no popups counted as open.
        Assert.Equal(0, Singleton<PopupManager>.Instance.GetOpenPopupsAmount());
    }

    [Fact]
    public void BackStillWorksAfterMainSceneReloadsWithAPopupOpen()
    {
        Game.NewPlayer();
        Game.Press("/Canvas/SettingsButton");
        // After the reload with settings open, back finds no popup to close and goes straight to
        // the quit popup.
        Game.ReloadMain();

        Back();
        Assert.True(Game.Shown("PopupQuitGame"));
        Back();
        Assert.False(Game.Shown("PopupQuitGame"));
    }

    [Fact]
    public void PopupReopenedWhileItIsClosingStaysOnScreen()
    {
        Game.NewPlayer();
        Game.Press("/Canvas/SettingsButton");
        Engine.RunSeconds(0.5f);
        Game.Press(Popups + "PopupSettings/Popup/Panel/Close");
        // Settings is reopened right after its close, while it is still closing.
        Game.Press("/Canvas/SettingsButton");
        Engine.RunSeconds(0.5f);

        Assert.True(Game.Shown("PopupSettings"));
        // The inner Popup object must stay active, not just the visibility flag.
        Assert.True(Game.Popup("PopupSettings").transform.Find("Popup").gameObject.activeSelf);
        Game.Press(Popups + "PopupSettings/Popup/Panel/Close");
    }

    static PopupFunController Fun() { return Game.Popup<PopupFunController>("PopupFun"); }

    static void Back()
    {
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
    }
}
