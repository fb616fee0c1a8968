using Entitas;
using Entitas.CodeGenerator;


[Game]
public class ReturningPhaseListenerComponent : IComponent {
    /// <summary>
    /// Notified when the player enters the returning phase.
    /// </summary>
    public IReturningPhaseListener value;
}
