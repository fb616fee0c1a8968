using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;


[Game]
[SingleEntity]
public class CanvasComponent : IComponent {
    /// <summary>
    /// Canvas of the scene. Floating messages place themselves on it.
    /// </summary>
    public Canvas value;
}
