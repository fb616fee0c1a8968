/*
 * Screen position of a touch that moved under 10 pixels.
 */
using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;

[Input]
public class TouchStationaryComponent : IComponent {
    public Vector2 value;
}
