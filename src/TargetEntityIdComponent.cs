using Entitas;
using Entitas.CodeGenerator;


[Game]
public class TargetEntityIdComponent : IComponent {
    /// <summary>
    /// Entity id of the entity a floating message follows.
    /// </summary>
    public string value;
}
