/*
 * Connects menu buttons to GooglePlayManager's leaderboard, achievements and sign-in calls. It
 * also keeps an optional label showing the login or logout text. Once InitializationManager is
 * ready, Start sets the label from the current authentication state and subscribes to the static
 * login and logout events, which keep the label in step from then on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GooglePlayController : MonoBehaviour {
    [SerializeField] private Text textLabel;

    // Use this for initialization
    IEnumerator Start () {
        while (!Singleton<InitializationManager>.Instance.IsReady ()) {
            yield return null;
        }
        if (textLabel != null) {
            if (GooglePlayManager.Authenticated) {
                textLabel.text = LocalizationManager.GetLocalizationTextStatic ("popup_menu_android_logout");
            } else {
                textLabel.text = LocalizationManager.GetLocalizationTextStatic ("popup_menu_android_login");
            }
        }
        // Handlers are added here and removed in OnDestroy, as the events are static.
        GooglePlayManager.OnCompletedLogin += LoginSuccessful;
        GooglePlayManager.OnCompletedLogout += LogoutSuccessful;
    }

    void OnDestroy () {
        GooglePlayManager.OnCompletedLogin -= LoginSuccessful;
        GooglePlayManager.OnCompletedLogout -= LogoutSuccessful;
    }

    public void ShowLeaderboardUI () {
        GooglePlayManager.ShowLeaderboardUI (null);
    }

    public void ShowAchievementsUI () {
        //Show achievements default UI.
        GooglePlayManager.ShowAchievementsUI ();
    }

    public void LoginButton () {
        // One button both signs out and signs in, depending on the current state. The label
        // changes only when the matching event fires.
        if (GooglePlayManager.Authenticated) {
            GooglePlayManager.Logout ();
        } else {
            GooglePlayManager.LoginIntoGooglePlay (true);
        }
    }

    /// <summary>
    /// Runs when login succeeds, after which the label offers logout.
    /// </summary>
    private void LoginSuccessful () {
        Debug.Log ("Login successful");
        if (textLabel != null) {
            textLabel.text = LocalizationManager.GetLocalizationTextStatic ("popup_menu_android_logout");
        }
    }

    /// <summary>
    /// Runs when logout succeeds, after which the label offers login again.
    /// </summary>
    private void LogoutSuccessful () {
        Debug.Log ("Logout successful");
        if (textLabel != null) {
            textLabel.text = LocalizationManager.GetLocalizationTextStatic ("popup_menu_android_login");
        }
    }

}
