/*
 * Flag for item entities, which are placed, saved and listed by ItemsHelper.
 */
using Entitas;
using Entitas.CodeGenerator;


[Game]
public class ItemComponent : IComponent {}
