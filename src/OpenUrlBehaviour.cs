/*
 * Opens a given URL, or the URLs returned by Util, with Application.OpenURL.
 */
using UnityEngine;

public class OpenUrlBehaviour : MonoBehaviour {

    public void OpenUrl(string url) {
        Application.OpenURL(url);
    }

    public void GoToFacebookPage() {
        OpenUrl(Util.GetFacebookUrl());
    }

    public void RateUs() {
        OpenUrl(Util.GetStoreUrl());
    }
}
