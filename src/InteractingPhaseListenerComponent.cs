using Entitas;
using Entitas.CodeGenerator;


[Game]
public class InteractingPhaseListenerComponent : IComponent {
    /// <summary>
    /// Notified when the player enters the interacting phase.
    /// </summary>
    public IInteractingPhaseListener value;
}
