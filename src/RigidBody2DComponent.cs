/*
 * Holds the Unity Rigidbody2D that grab handling switches to kinematic.
 */
using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;

[Game]
public class RigidBody2DComponent : IComponent {
    public Rigidbody2D value;
}
