/*
 * A confirm popup whose action ends the application through Application.Quit.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PopupQuitGameController : PopupBaseController
{
    public void QuitGame() 
    {
        Application.Quit();
    }
}
