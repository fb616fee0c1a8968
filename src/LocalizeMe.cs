/*
 * Localizes a UI Text once startup is ready and again whenever the language changes. The
 * serialized key is shown first and then replaced with its translation. The component unsubscribes
 * from language changes on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizeMe : MonoBehaviour
{
    [SerializeField]
    private string textToLocalize;
    private Text textToReplace;

    private System.Collections.IEnumerator Start()
    {
        while (!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }

        textToReplace = this.gameObject.GetComponent<Text>();

        if (!string.IsNullOrEmpty(textToLocalize))
        {
            textToReplace.text = textToLocalize;
        }

        DoReplace();
        Singleton<LocalizationManager>.Instance.OnLanguageChange += DoReplace;

    }

    private void DoReplace()
    {
        if (textToReplace != null)
        {
            // The key is looked up on every language change, so an unknown key simply shows the
            // key.
            textToReplace.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(textToLocalize);
        }
    }

    private void OnDestroy()
    {
        // Instance returns null while the application is quitting, so unsubscribing is skipped
        // then.
        if (Singleton<LocalizationManager>.Instance != null)
        {
            Singleton<LocalizationManager>.Instance.OnLanguageChange -= DoReplace;
        }
    }


}
