/*
 * Flag component on game entities, carrying no data.
 */
using Entitas;
using Entitas.CodeGenerator;


[Game]
public class DisposeItemComponent : IComponent {}
