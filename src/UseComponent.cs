/*
 * Flag requesting one use of an interactable entity; cleared after use.
 */
using Entitas;
using Entitas.CodeGenerator;


[Game]
public class UseComponent : IComponent {}
