using Entitas;
using Entitas.CodeGenerator;


/// <summary>
/// Player phase: what the claw brought back is paid out.
/// </summary>
[Game]
public class RewardPhaseComponent : IComponent {}
