/*
 * Shared static helpers for time and number formatting, strings, image alpha, opening popups by
 * name, cached config URLs and the Clawbert speech bubble. The config getters read
 * Parameters/Config once and keep the value in a static field.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Util {
    // Convert seconds to mm:ss
    // "Time formatting function using integer division and modulus"
    // http://answers.unity3d.com/questions/45676/how-do-i-format-seconds-into-a-mmss-format.html
    public static string FormatTime (int secondsLeft) {
        // TimeSpan splits the seconds into parts. For example, 3725 gives 1 hour, 2 minutes and 5
        // seconds, shown as "1h 02m".
        TimeSpan tsTime = new TimeSpan (0, 0, secondsLeft);

        return FormatTime (tsTime.Days, tsTime.Hours, tsTime.Minutes, tsTime.Seconds);
    }

    public static string FormatTime (TimeSpan timeSpan) {
        return FormatTime (timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
    }

    public static string FormatTime (int days, int hours, int minutes, int seconds) {
        // The separator is a colon on even seconds and a space on odd ones, so a display refreshed
        // every second blinks. The mm:ss forms always use a colon.
        string doubleDots = seconds % 2 == 0 ? ":" : " ";

        if (days > 1) {
            return string.Format ("{0}d" + doubleDots + "{1}h", days, hours);
        } else if (days == 1) {
            // Exactly one day is shown in hours: 1 day, 3 hours and 7 minutes gives "27h:07m" or
            // "27h 07m".
            return string.Format ("{0}h" + doubleDots + "{1:00}m", 24 * days + hours, minutes);
        } else if (hours > 1) {
            return string.Format ("{0}h" + doubleDots + "{1:00}m", hours, minutes);
        } else if (hours == 1) {
            return string.Format ("{0}h" + doubleDots + "{1:00}m", hours, minutes);
        } else if (minutes >= 1) {
            // Under an hour, 125 seconds gives "02:05".
            return string.Format ("{0:00}:{1:00}", minutes, seconds);
        } else {
            return string.Format ("{0:00}:{1:00}", minutes, seconds);
        }
    }

    // "How to capitalize first letter of every word in a string?"
    // http://answers.unity3d.com/questions/539179/how-to-capitalize-first-letter-of-every-word-in-a.html
    public static string UppercaseFirst (string s) {
        if (string.IsNullOrEmpty (s)) {
            return string.Empty;
        }

        // Only the first character of the whole string is raised and the rest is lowered, both
        // using the current culture. For example, "hELLO wORLD" gives "Hello world".
        return char.ToUpper (s[0]) + s.Substring (1).ToLower ();
    }

    public static void SetAlpha (Image image, float alpha) {
        // Color is a struct, so it is copied, changed and assigned back; setting image.color.a
        // directly would not compile.
        var newColor = image.color;
        newColor.a = alpha;

        image.color = newColor;
    }

    // format long to string
    public static string FormatNumber (long num) {
        // Examples: 123456789 gives 123.5M, 1234567 gives 1.23M, 123456 gives 123.5K, 12340 gives
        // 12.34K, 1234 gives 1.2K and 999 gives 999. Negative numbers always take the last line,
        // and separators follow the current culture.
        if (num >= 100000000)
            return (num / 1000000D).ToString ("0.#M");
        if (num >= 1000000)
            return (num / 1000000D).ToString ("0.##M");
        if (num >= 100000)
            return (num / 1000D).ToString ("0.#K");
        if (num >= 10000)
            return (num / 1000D).ToString ("0.##K");
        if (num >= 1000)
            return (num / 1000D).ToString ("0.#K");

        return num.ToString ("#,0");
    }

    // convert to Currency
    public static Currencies CurrencyWithId (string currencyId) {
        // Exact, case-sensitive match; any other id, null included, maps to Tickets.
        return currencyId == "GEM" ? Currencies.GEM : currencyId == "COIN" ? Currencies.COIN : Currencies.Tickets;
    }

    //Abre la tienda si estamos en el menu
    public static void OpenStore () {

        if (Singleton<PlayerManager>.Instance.IsTutorialDone ()) {
            // GameObject.Find only finds an active object at this path.
            var storeController = GameObject.Find ("Canvas/StoreButton").GetComponent<StoreController> ();
            storeController.OpenStore ();
        }
    }

    public static void OpenStoreIfNotVisible () {
        GameObject storeGo = Singleton<PopupManager>.Instance.GetPopup ("PopupStore");
        if (storeGo != null) {
            var popupStoreController = storeGo.GetComponent<PopupStoreController> ();
            if (popupStoreController != null) {
                // Opens the store only if its popup exists and is hidden, so a visible store is
                // left as it is.
                if (!popupStoreController.IsVisible ()) {
                    Util.OpenStore ();
                }
            }
        }
    }

    public static void ToggleBlockUI () {
        GameObject popupGo = Singleton<PopupManager>.Instance.GetPopup ("PopupBlockingOverlay");

        if (popupGo != null) {
            var controller = popupGo.GetComponent<PopupBlockingOverlay> ();
            if (controller != null) {
                controller.ToggleVisibility ();
            }
        }
    }

    public static void ToggleQuitGamePopup () {
        GameObject popupGo = Singleton<PopupManager>.Instance.GetPopup ("PopupQuitGame");

        if (popupGo != null) {
            var controller = popupGo.GetComponent<PopupQuitGameController> ();
            if (controller != null) {
                controller.ToggleVisibility ();
            }
        }
    }

    public static void ClearChildElements (Transform parentTransform) {
        if (parentTransform == null) {
            return;
        }

        // Destroy is deferred to the end of the frame, so the children still exist and are still
        // counted until then.
        foreach (Transform child in parentTransform) {
            GameObject.Destroy (child.gameObject);
        }
    }

    private static string facebookUrl = null;
    public static string GetFacebookUrl () {
        // An empty config value is not cached, so the lookup repeats on each call.
        if (string.IsNullOrEmpty (facebookUrl)) {
            facebookUrl = Config
                .Create (DAO.SearchInsideCategoryByField ("Parameters", "Config", "key", "facebook_url"))
                .value;
        }
        return facebookUrl;
    }

    private static string appStore;
    public static string GetStoreUrl () {
        if (!string.IsNullOrEmpty (appStore)) {
            return appStore;
        }

        appStore = Config
            .Create (DAO.SearchInsideCategoryByField ("Parameters", "Config", "key", "android_store_url"))
            .value;

        return appStore;

    }

    public static void ClawbertSpeak (string speak, float lifetime = 6.0f) {
        GetClawbertSpeakObject ().ClawbertSpeak (speak, lifetime);
    }

    public static ClawbertTalkController GetClawbertSpeakObject () {
        // The leading slash limits the search to a root object named Canvas.
        return GameObject.Find ("/Canvas/ClawbertTalk").GetComponent<ClawbertTalkController> ();
    }

}
