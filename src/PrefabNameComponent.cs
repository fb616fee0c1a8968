/*
 * Resource name of the prefab AddViewSystem instantiates for the entity.
 */
using Entitas;
using Entitas.CodeGenerator;

[Game]
public class PrefabNameComponent : IComponent {
	public string value;
}
