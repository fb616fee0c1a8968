using Entitas;
using Entitas.CodeGenerator;


/// <summary>
/// Request to empty the machine and fill it again.
/// </summary>
[Game]
public class ResetContentComponent : IComponent {}
