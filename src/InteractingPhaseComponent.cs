using Entitas;
using Entitas.CodeGenerator;


/// <summary>
/// Player phase: a grabbed pinata is tapped for coins and the claw stays still.
/// </summary>
[Game]
public class InteractingPhaseComponent : IComponent {}
