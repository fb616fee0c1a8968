/*
 * Settings popup. After initialization, Start loads the music, sound effect and notification
 * toggles from PlayerPrefs and shows the localized device id and app version. The change handlers
 * write each choice back to PlayerPrefs and save it; music and sound effects are also passed to
 * AudioManager. Language selection switches LocalizationManager, updates the highlight and stores
 * the choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupSettings : PopupBaseController {

    [SerializeField]
    Toggle musicToggle;

    [SerializeField]
    Toggle sfxToggle;

    [SerializeField]
    Toggle localNotificationToggle;

    [SerializeField]
    Text userId;

    [SerializeField]
    Text gameVersion;

    [SerializeField]
    GameObject englishHighlightGO;

    [SerializeField]
    GameObject spanishHighlightGO;    

    System.Collections.IEnumerator Start()
    {
        while (!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }

        // Flags are stored as bool.ToString text, "True" or "False". A missing key defaults to
        // "True", so a first launch shows everything on.
        musicToggle.isOn = PlayerPrefs.GetString("musicOn", "True") == "True";
        sfxToggle.isOn = PlayerPrefs.GetString("sfxOn", "True") == "True";     
        localNotificationToggle.isOn = PlayerPrefs.GetString("localNotification", "True") == "True";

        // The localized strings are format patterns; the device id and version fill their first
        // placeholder.
        userId.text = string.Format(Singleton<LocalizationManager>.Instance.GetLocalizationText("popup_settings_uuid"), SystemInfo.deviceUniqueIdentifier);
        gameVersion.text = string.Format(Singleton<LocalizationManager>.Instance.GetLocalizationText("popup_settings_game_version"), Application.version);

        this.UpdateLanguageElements();
    }

    public void ChangeMusic(bool on)
    {
        PlayerPrefs.SetString("musicOn", on.ToString());
        Singleton<AudioManager>.Instance.ToggleMusic(on);
        // Save writes PlayerPrefs to disk at once instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }
    public void ChangeSfx(bool on)
    {
        PlayerPrefs.SetString("sfxOn", on.ToString());
        Singleton<AudioManager>.Instance.ToggleSfx(on);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Only the preference is stored here; nothing else is told of the change.
    /// </summary>
    public void ChangeLocalNotification(bool on)
    {
        PlayerPrefs.SetString("localNotification", on.ToString());
        PlayerPrefs.Save();
    }

    private void UpdateLanguageElements()
    {
        // Only "Spanish" highlights Spanish; any other language name highlights English.
        switch (Singleton<LocalizationManager>.Instance.GetCurrentLanguage())
        {
            case "Spanish":
                spanishHighlightGO.SetActive(true);
                englishHighlightGO.SetActive(false);
                break;
            default:
                spanishHighlightGO.SetActive(false);
                englishHighlightGO.SetActive(true);
                break;
        }
    }

    public void OnLanguageSelected(string language)
    {
        // Picking the current language does nothing. A new one changes the language, the highlight
        // and the saved "lang" key.
        if (language != Singleton<LocalizationManager>.Instance.GetCurrentLanguage())
        {
            Singleton<LocalizationManager>.Instance.ChangeLanguage(language);
            this.UpdateLanguageElements();
            PlayerPrefs.SetString("lang", language);
            PlayerPrefs.Save();
        }        
    }
}
