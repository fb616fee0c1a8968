/*
 * Viewport-space position; the stick's value sets the claw's left-right split.
 */
using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;

[Game]
[Input]
public class ViewportPositionComponent : IComponent {
    public Vector3 value;
}
