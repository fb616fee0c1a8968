using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;


[Game]
public class IdlePositionComponent : IComponent {
    /// <summary>
    /// World position of the claw's spawn point. The claw returns to its height.
    /// </summary>
    public Vector3 value;
}
