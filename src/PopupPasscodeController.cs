/*
 * Checks a typed passcode with PasscodeManager. An invalid or already-used code shows a localized
 * message for three seconds, a valid one hides any message, and the field is cleared every time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PopupPasscodeController : PopupBaseController
{
    [SerializeField]
    InputField field;

    [SerializeField]
    GameObject feedbackText;

    [SerializeField]
    Text feedbackTextText;

    private bool showingFeedbackText = false;

    public void CheckCode()
    {        
        PasscodeStatus status = Singleton<PasscodeManager>.Instance.CheckPasscode(field.text);
        if(status != PasscodeStatus.VALID)
        {
            // Any non-valid status other than INVALID gets the already-used text.
            string localizedKey = status == PasscodeStatus.INVALID ? "popup_passcode_input_field_feedback_invalid" : "popup_passcode_input_field_feedback_already_used";
            ShowFeedbackText(Singleton<LocalizationManager>.Instance.GetLocalizationText(localizedKey));
        }
        else
        {
            feedbackText.SetActive(false);            
        }
        // The field is emptied on every outcome, so the next attempt starts blank.
        field.text = string.Empty;
    }

    private void ShowFeedbackText(string message)
    {
        // The pending hide is stopped so an older timer cannot hide the new message early.
        // StopAllCoroutines stops every coroutine on this component.
        if(showingFeedbackText)
        {
            StopAllCoroutines();
        }
        feedbackText.SetActive(false);
        StartCoroutine(_ShowFeedbackText(message));
    }

    private IEnumerator _ShowFeedbackText(string message)
    {   
        showingFeedbackText = true;
        feedbackTextText.text = message;
        feedbackText.SetActive(true);
        // The message stays three seconds of scaled game time, then hides and clears the flag.
        yield return new WaitForSeconds(3);
        feedbackText.SetActive(false);
        showingFeedbackText = false;
    }
}
