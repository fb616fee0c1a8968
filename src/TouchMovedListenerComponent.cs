/*
 * Input component holding a listener told when a touch moves.
 */
using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;

[Input]
public class TouchMovedListenerComponent : IComponent {
    public ITouchMovedListener value;
}
