using Entitas;
using Entitas.CodeGenerator;


/// <summary>
/// Player phase: the claw goes back up to its idle height.
/// </summary>
[Game]
public class ReturningPhaseComponent : IComponent {}
