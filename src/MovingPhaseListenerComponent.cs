using Entitas;
using Entitas.CodeGenerator;


[Game]
public class MovingPhaseListenerComponent : IComponent {
    /// <summary>
    /// Notified when the player enters the moving phase.
    /// </summary>
    public IMovingPhaseListener value;
}
