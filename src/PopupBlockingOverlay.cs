/*
 * A popup that adds nothing to PopupBaseController's show and hide behaviour.
 */
using UnityEngine;
public class PopupBlockingOverlay : PopupBaseController
{

}
