/*
 * Input component holding a listener told when a touch holds still.
 */
using Entitas;
using UnityEngine;

[Input]
public class TouchStationaryListenerComponent : IComponent {
    public ITouchStationaryListener value;
}
