/*
 * Screen position of a touch moved by at least 10 pixels.
 */
using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;

[Input]
public class TouchMovedComponent : IComponent {
    public Vector2 value;
}
