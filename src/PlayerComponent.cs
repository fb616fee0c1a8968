/*
 * Single-entity flag marking the current player, read as playerEntity.
 */
using Entitas;
using Entitas.CodeGenerator;

[Game]
[SingleEntity]
public class PlayerComponent : IComponent {}
