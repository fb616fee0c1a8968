/*
 * Screen position of a touch that began, for one frame.
 */
using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;

[Input]
public class TouchBeganComponent : IComponent {
    public Vector2 value;
}
