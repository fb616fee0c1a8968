using Entitas;
using Entitas.CodeGenerator;


[Game]
public class ParentEntityIdComponent : IComponent {
    /// <summary>
    /// Entity id of the entity this one belongs to, e.g. the claw whose animations it listens for.
    /// </summary>
    public string value;
}
