using Entitas;
using Entitas.CodeGenerator;


/// <summary>
/// Player phase: the claw drops after the grab button.
/// </summary>
[Game]
public class FallingPhaseComponent : IComponent {}
