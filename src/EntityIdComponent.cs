using Entitas;
using Entitas.CodeGenerator;


[Game]
public class EntityIdComponent : IComponent {
    /// <summary>
    /// Unique id: "Player" for the claw, the creation index for items. Key of GetEntityWithId.
    /// </summary>
    public string value;
}
