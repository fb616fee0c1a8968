/*
 * Flag on held items; ProcessGrabbedSystem keeps them at the grabbing position.
 */
using Entitas;
using Entitas.CodeGenerator;

[Game]
public class GrabbedComponent : IComponent {
}
