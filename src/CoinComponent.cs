/*
 * Flag component that marks a game entity as a coin item.
 */
using Entitas;
using Entitas.CodeGenerator;


[Game]
public class CoinComponent : IComponent {}
