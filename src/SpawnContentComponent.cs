using Entitas;
using Entitas.CodeGenerator;


/// <summary>
/// Request to fill the machine with new content.
/// </summary>
[Game]
public class SpawnContentComponent : IComponent {}
