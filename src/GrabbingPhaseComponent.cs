using Entitas;
using Entitas.CodeGenerator;


/// <summary>
/// Player phase: the claw closes on what lies under it.
/// </summary>
[Game]
public class GrabbingPhaseComponent : IComponent {}
