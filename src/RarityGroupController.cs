/*
 * Turns on one to four star children to match a rarity name.
 */
using UnityEngine;
using UnityEngine.UI;

public class RarityGroupController : MonoBehaviour {
	[SerializeField] Transform stars;

	/// <summary>
	/// An unknown rarity leaves the stars as they were.
	/// </summary>
	public void SetStars(string rarity) {
		switch(rarity) {
			case "COMMON":
				OnOffStars(1);
				break;
			case "RARE":
				OnOffStars(2);
				break;
			case "EPIC":
				OnOffStars(3);
				break;
			case "LEGENDARY":
				OnOffStars(4);
				break;
		}
	}

    /// <summary>
    /// Enables the first amount children in order: EPIC with four stars turns three on and the
    /// fourth off.
    /// </summary>
    private void OnOffStars(int amount) {
        int count = 0;
        foreach (Transform child in stars) {
            count++;
            if (count <= amount) {
                child.gameObject.SetActive(true);
            } else {
                child.gameObject.SetActive(false);
            }
        }
    }
}
