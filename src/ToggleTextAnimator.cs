using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class changes two texts gameobject's active property when the Toggle method is 
/// called.
/// </summary>
public class ToggleTextAnimator : MonoBehaviour
{
    [SerializeField]
    private Text _textON;
    [SerializeField]
    private Text _textOff;

    /// <summary>
    /// Starts as true, so the first Toggle shows the off text.
    /// </summary>
    private bool toggle = true;

    public void Toggle()
    {
        toggle = !toggle;

        if (toggle)
        {
            _textON.gameObject.SetActive(true);
            _textOff.gameObject.SetActive(false);
        }
        else
        {
            _textON.gameObject.SetActive(false);
            _textOff.gameObject.SetActive(true);
        }
    }
}
