using Entitas;
using Entitas.CodeGenerator;


/// <summary>
/// The view is parented under the canvas elements container instead of the context's views.
/// </summary>
[Game]
public class CanvasElementComponent : IComponent {}
