/*
 * Flag that, together with Use, lets UsePinataSystem react to an entity.
 */
using Entitas;
using Entitas.CodeGenerator;


[Game]
public class InteractableComponent : IComponent {}
