/*
 * Flag for spawn point entities that items are randomly placed at.
 */
using Entitas;
using Entitas.CodeGenerator;


[Game]
public class SpawnPointComponent : IComponent {}
