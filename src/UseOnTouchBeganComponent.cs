using Entitas;
using Entitas.CodeGenerator;


/// <summary>
/// A tap on the item's view uses it. Set on pinatas.
/// </summary>
[Game]
public class UseOnTouchBeganComponent : IComponent {}
