/*
 * At Start, records this object's position as a spawn point on a new game entity.
 */
using UnityEngine;
using Entitas;

public class SpawnPointBehaviour : MonoBehaviour
{
    void Start()
    {
        Contexts.sharedInstance.game.CreateEntity().
                 IsSpawnPoint(true).
                 AddPosition(transform.position);
    }
}
