/*
 * Single input flag; claw steering only works while it is set.
 */
using Entitas;
using Entitas.CodeGenerator;

[Input]
[SingleEntity]
public class StickUsedComponent : IComponent {
}
