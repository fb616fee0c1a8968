using Entitas;
using Entitas.CodeGenerator;


[Game]
public class FallingPhaseListenerComponent : IComponent {
    /// <summary>
    /// Notified when the player enters the falling phase.
    /// </summary>
    public IFallingPhaseListener value;
}
