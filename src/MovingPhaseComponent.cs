using Entitas;
using Entitas.CodeGenerator;


/// <summary>
/// Player phase: the claw steers left and right.
/// </summary>
[Game]
public class MovingPhaseComponent : IComponent {}
