using Entitas;
using Entitas.CodeGenerator;


[Game]
public class GrabbingPhaseListenerComponent : IComponent {
    /// <summary>
    /// Notified when the player enters the grabbing phase.
    /// </summary>
    public IGrabbingPhaseListener value;
}
