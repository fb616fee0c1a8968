/*
 * Input-context component storing a Collision2D together with its emiterId string.
 */
using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;


[Input]
public class CollisionComponent : IComponent {
    public string emiterId;
    public Collision2D collision;
}
