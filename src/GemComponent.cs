/*
 * Flag marking an item entity as a gem, set by CreateGem.
 */
using Entitas;
using Entitas.CodeGenerator;


[Game]
public class GemComponent : IComponent {}
