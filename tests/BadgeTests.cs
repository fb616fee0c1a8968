/*
 * Checks the notification badges. Closing the get-hat popup without equipping flags the hats
 * button, which shows a badge on that button and on the menu button and adds an icon to the
 * indicator grid. Pressing the hats button clears both badges and removes one icon. The flags live
 * in a singleton, so they survive a reload of MainScene, and each test clears them first.
 */
using System;
using UnityEngine;
using Xunit;
using Buttons = NotificationButtonManager.NotifyButtons;

public class BadgeTests
{
    [Fact]
    public void ABadgeAppearsOnItsButtonAndClearsWhenPressed()
    {
        NewPlayerWithNoBadges();
        Assert.False(Badge("HatSelectorButton"));
        // Taken as a baseline, since the grid may hold icons from other sources.
        int icons = Indicators();

        CloseGetHatWithoutEquipping();
        Assert.True(Singleton<NotificationButtonManager>.Instance.HasBeenNotified(Buttons.HATS));
        Assert.True(Badge("HatSelectorButton"));
        Assert.True(Badge("MenuButton"));
        Assert.False(Badge("DailyTaskButton"));
        Assert.True(Indicators() > icons);
        icons = Indicators();

        Game.Press("/Canvas/HatSelectorButton");
        Assert.False(Badge("HatSelectorButton"));
        Assert.False(Badge("MenuButton"));
        // Pressing the button removes exactly one icon, the hats one.
        Assert.Equal(icons - 1, Indicators());
        Game.Press(Game.Popup("PopupHatSelector").transform.Find("Popup/Panel/Close"));
    }

    [Fact]
    public void BadgesAndIndicatorsComeBackAfterMainSceneReloads()
    {
        NewPlayerWithNoBadges();
        CloseGetHatWithoutEquipping();
        int icons = Indicators();
        // The reload rebuilds the canvas, and the badges and the icon count come back from the
        // singleton's flags.
        Game.ReloadMain();
        Assert.True(Badge("HatSelectorButton"));
        Assert.True(Badge("MenuButton"));
        Assert.Equal(icons, Indicators());
        Game.Press("/Canvas/HatSelectorButton");
        Assert.Equal(icons - 1, Indicators());
        Game.Press(Game.Popup("PopupHatSelector").transform.Find("Popup/Panel/Close"));
    }

    /// <summary>A new player with no badge raised: the flags live in a singleton that outlives MainScene
    /// and, in one test run, the players before.</summary>
    static void NewPlayerWithNoBadges()
    {
        // Clears every NotifyButtons value, so flags left by earlier players in the same run
        // cannot show.
        foreach (Buttons button in Enum.GetValues(typeof(Buttons))) Singleton<NotificationButtonManager>.Instance.RemoveNotify(button);
        Game.NewPlayer();
    }

    /// <summary>Closing the get-hat popup without equipping the hat flags the hats button.</summary>
    static void CloseGetHatWithoutEquipping()
    {
        PopupGetHatController popup = Game.Popup<PopupGetHatController>("PopupGetHat");
        popup.ToggleVisibility();
        // Two frames let the popup finish opening before its close button is pressed, and two more
        // let it close.
        Engine.Run(2);
        Game.Press(popup.transform.Find("Popup/Panel/Close"));
        Engine.Run(2);
    }

    /// <summary>
    /// A badge counts as shown only when GameObject.Find reaches it under the named button.
    /// </summary>
    static bool Badge(string button) { return GameObject.Find("/Canvas/" + button + "/Notify/Badge") != null; }

    /// <summary>
    /// Each child of the indicator grid is one raised notification icon.
    /// </summary>
    static int Indicators() { return GameObject.Find("/Canvas/NotifyIndicator/Grid").transform.childCount; }
}
