using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;


[Game]
public class GrabbingPositionComponent : IComponent {
    /// <summary>
    /// Point on the claw where grabbed items are held.
    /// </summary>
    public Transform value;
}
