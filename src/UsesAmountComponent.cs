/*
 * Remaining uses; pinatas start at 10 and lose one per use.
 */
using Entitas;
using Entitas.CodeGenerator;

[Game]
public class UsesAmountComponent : IComponent {
    public int value;
}
