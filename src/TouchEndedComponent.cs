/*
 * Screen position of a touch that ended, for one frame.
 */
using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;

[Input]
public class TouchEndedComponent : IComponent {
    public Vector2 value;
}
