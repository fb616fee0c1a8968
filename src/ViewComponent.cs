/*
 * The linked ViewController instantiated for the entity by AddViewSystem.
 */
using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;

[Game]
public class ViewComponent : IComponent {
    public ViewController value;
}
