using Entitas;
using Entitas.CodeGenerator;


/// <summary>
/// Input event: the catalogue and the player are loaded, so the machine content can be loaded.
/// </summary>
[Input]
public class DAOReadyComponent : IComponent {}
