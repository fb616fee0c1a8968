using Entitas;
using Entitas.CodeGenerator;


/// <summary>
/// Flags an entity for removal. DestroyViewSystem tears down its view, then DestroyEntitySystem
/// destroys it.
/// </summary>
[Game]
public class DestroyComponent : IComponent {}
