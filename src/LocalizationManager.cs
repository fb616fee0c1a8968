/*
 * Maps localization keys to text in the current language. Start picks the language from
 * PlayerPrefs or the system language, then loads Localization records from DAO. It falls back to
 * English when Localization has no field named for that language. SetLocalizations reads that
 * field from every record by reflection into a static dictionary. ChangeLanguage rebuilds the
 * dictionary and raises OnLanguageChange so listeners such as LocalizeMe refresh.
 */
using Jalvinix.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class LocalizationManager : Singleton<LocalizationManager>
{
    private bool ready = false;

    public delegate void LanguageChange();

    public event LanguageChange OnLanguageChange;

    private const string defaultLanguage = "English";

    /// <summary>
    /// Static, so the static accessor and every instance read the same table.
    /// </summary>
    private static Dictionary<string, string> localizations = new Dictionary<string, string>();

    private List<Localization> localizationList = new List<Localization>();

    private string language;

    private static LocalizationManager _instance;

    // Use this for initialization
    private void Start()
    {
        _instance = this;
        if (!PlayerPrefs.HasKey("lang"))
        {
            // The enum name, such as "English", is stored and later matched against field names of
            // Localization.
            PlayerPrefs.SetString("lang", Application.systemLanguage.ToString());
        }

        language = PlayerPrefs.GetString("lang");

        localizationList = Localization.Create(DAO.GetAllFromCategoryNameList("Internationalization", "Localization"));
        if (localizationList == null || localizationList.Count == 0)
        {
            Debug.LogError("Impossible to localize without Internationalization DAO!!!");
            return;
        }

        // The language name must exactly match a public field of Localization, checked on the
        // first record; otherwise defaultLanguage is used.
        if (localizationList[0].GetType().GetField(language) == null)
        {
            language = defaultLanguage;
        }

        SetLocalizations();
        ready = true;
    }

    public string GetCurrentLanguage()
    {
        return language;
    }

    public bool IsReady()
    {
        return ready;
    }

    private void SetLocalizations()
    {
        localizations.Clear();
        foreach (Localization item in localizationList)
        {
            try
            {
                localizations.Add(item.key, item.GetType().GetField(language).GetValue(item).ToString());
            }
            catch (ArgumentException)
            {
                // The first record with a key wins, and later duplicates are only logged.
                Debug.Log("Adding duplicate key: " + item.key);
            }
        }
    }

    public string GetLocalizationText(string key)
    {
        if (!localizations.ContainsKey(key))
        {
            // A missing key returns the key itself, so untranslated text shows its key rather than
            // failing.
            return key;
        }
        return localizations[key];
    }

    public static string GetLocalizationTextStatic(string key)
    {
        // Depends on _instance, which is set only in Start.
        return _instance.GetLocalizationText(key);
    }

    public void ChangeLanguage(string lang)
    {
        // The choice is not written to PlayerPrefs here, so the next launch reads the stored value
        // again.
        this.language = lang;
        SetLocalizations();
        if (OnLanguageChange != null)
        {
            OnLanguageChange();
        }

    }
}
