using Entitas;
using Entitas.CodeGenerator;


[Game]
public class FallSpeedComponent : IComponent {
    /// <summary>
    /// Claw fall speed factor. New players get 0.4.
    /// </summary>
    public float value;
}
