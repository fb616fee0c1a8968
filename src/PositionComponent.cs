/*
 * World position; RenderPositionSystem copies it to the view when added.
 */
using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;


[Game]
public class PositionComponent : IComponent {
    public Vector3 value;
}
