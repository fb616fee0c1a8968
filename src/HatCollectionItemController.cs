/*
 * One card in the hat grid. Its properties mirror the locked and selected flags onto their icons,
 * SetHat fills the card, and a click marks it selected and runs the callback given to SetHat.
 */
using UnityEngine;

public class HatCollectionItemController : MonoBehaviour {

    [SerializeField] private GameObject selectedGO;
    [SerializeField] private GameObject lockIcon;
    [SerializeField] private GameObject hatContainer;

    private Hat hat;
    private bool _isSelected;
    private bool _locked = true;
    private System.Action onSelect;

    public bool locked {
        get { return _locked; }

        set {
            _locked = value;
            lockIcon.SetActive (_locked);

        }
    }

    public bool isSelected {
        get { return _isSelected; }

        set {
            _isSelected = value;
            selectedGO.SetActive (_isSelected);

        }
    }

    public void OnCollectionItemClick () {
        // Cards set up without a callback ignore clicks.
        if (this.onSelect != null) {

            isSelected = true;
            this.onSelect ();

        }
    }

    public void SetHat (Hat hat, bool locked, bool selected, System.Action onSelect = null) {
        this.hat = hat;
        this.locked = locked;
        this.isSelected = selected;
        this.onSelect = onSelect;

        // collectionAsset is a Resources path. Each call adds another instance of the hat asset
        // under hatContainer.
        var colorObjectPrefab = Resources.Load (hat.collectionAsset) as GameObject;
        GameObject hatAsset = Instantiate (colorObjectPrefab, this.hatContainer.transform, false);
        hatAsset.name = hat.id;
    }

}
