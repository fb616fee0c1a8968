/*
 * Fills the toy modal with a prefab image and a localized title and description, clearing any
 * earlier image first.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class ShowToyModalController : MonoBehaviour {
	[SerializeField] private GameObject toyImage;
	[SerializeField] private Text title;
	[SerializeField] private Text description;

	public void FillModal(string title, string description, string image) {
		Clean();

		// image is a Resources path; title and description are localization keys.
		Instantiate(Resources.Load(image) as GameObject, toyImage.transform, false);
		this.title.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(title);
		this.description.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(description);
	}

	private void Clean() {
		foreach (Transform child in toyImage.transform) {
			Destroy(child.gameObject);
		}
	}
}	
