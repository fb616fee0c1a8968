/*
 * Direction vector; ClawMovementSystem sets its x to 1 or -1.
 */
using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;


[Game]
public class DirectionComponent : IComponent {
    public Vector3 value;
}
