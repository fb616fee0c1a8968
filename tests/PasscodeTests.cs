using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PasscodeTests
{
    [Fact]
    public void EmptyUnknownAndUsedCodesAreRefusedWithFeedback()
    {
        PlayerManager player = Game.NewPlayer();
        player.AddUsedPasscode("USEDCODE");
        int coins = player.GetCoins();
        // NewPlayer has just reloaded MainScene, as the world select does: the popup is the new one.
        Game.Press("/Canvas/PasscodeButton");
        Assert.True(Game.Shown("PopupPasscode"));

        Assert.Equal("That code is not valid.", Check(""));
        Assert.Equal("That code is not valid.", Check("NOSUCHCODE"));
        Assert.Equal("That code has already been used.", Check(" usedcode "));
        Assert.Equal(coins, player.GetCoins());
        Assert.Single(player.GetUsedPasscodes());

        Engine.RunSeconds(3.1f);
        Assert.False(Game.Popup("PopupPasscode").transform.Find("feedbackText").gameObject.activeSelf);
        Game.Press(Game.Popup("PopupPasscode").transform.Find("Popup/Panel/Close"));
    }

    /// <summary>Types the code into the popup's field, presses its check button; the feedback shown.</summary>
    static string Check(string code)
    {
        Transform popup = Game.Popup("PopupPasscode").transform;
        InputField field = popup.Find("field").GetComponent<InputField>();
        field.text = code;
        Game.Press(popup.Find("Popup/Panel/CheckButton"));
        Assert.Equal("", field.text);
        Assert.True(popup.Find("feedbackText").gameObject.activeSelf);
        return popup.Find("feedbackTextText").GetComponent<Text>().text;
    }
}
