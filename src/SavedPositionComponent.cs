/*
 * Stored position and rotation restored when an item's view spawns.
 */
using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;


[Game]
public class SavedPositionComponent : IComponent {
    public Vector3 position;
    public Quaternion rotation;
}
