/*
 * Flag marking an item entity as an egg, set by CreateEgg.
 */
using Entitas;
using Entitas.CodeGenerator;


[Game]
public class EggComponent : IComponent {}
