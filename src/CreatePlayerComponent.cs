/*
 * Request component whose value becomes the new player's prefab name.
 */
using Entitas;
using UnityEngine;


[Game]
public class CreatePlayerComponent : IComponent {
    public string value;
}
