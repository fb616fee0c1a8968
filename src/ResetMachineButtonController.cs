/*
 * Adds no members; its behaviour comes entirely from BasePopupButtonController.
 */
using Entitas;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class ResetMachineButtonController : BasePopupButtonController
{
}
