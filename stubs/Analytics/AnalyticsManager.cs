// Stand-in for the analytics service behind the game's AnalyticsManager: each event is logged.
using UnityEngine;

public class AnalyticsManager : Singleton<AnalyticsManager>
{
    public void TutorialSteps(string step)
    {
        Debug.Log("Analytics: TutorialSteps " + step);
    }

    public void StorePressed()
    {
        Debug.Log("Analytics: StorePressed");
    }

    public void EggOpened(bool forcedOpening)
    {
        Debug.Log("Analytics: EggOpened forced=" + forcedOpening);
    }

    public void PasscodeEntered(string passcode)
    {
        Debug.Log("Analytics: PasscodeEntered " + passcode);
    }

    public void CheatingPlayer()
    {
        Debug.Log("Analytics: CheatingPlayer");
    }
}
