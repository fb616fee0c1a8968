/*
 * Game component holding a movement speed; new players start at 0.1.
 */
using Entitas;
using Entitas.CodeGenerator;


[Game]
public class MoveSpeedComponent : IComponent {
    public float value;
}
