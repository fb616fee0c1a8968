/*
 * Flag marking an item entity as a pinata, set by CreatePinata.
 */
using Entitas;
using Entitas.CodeGenerator;


[Game]
public class PinataComponent : IComponent {}
