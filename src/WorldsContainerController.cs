using UnityEngine;
using DG.Tweening;

/// <summary>
/// The islands of the world-select screen, one child per machine in MachineManager order. Selecting
/// an island slides this container until that island is at the centre of the parent.
/// </summary>
public class WorldsContainerController : MonoBehaviour
{
    [SerializeField]
    private float moveDuration = 0.5f;

    /// <summary>
    /// The caller steps before it clamps, so an index before the first island or after the last
    /// one comes here too; nothing moves then. The slide follows from the index, whichever the
    /// direction.
    /// </summary>
    public void SelectIsland(int index, IslandMovementDirection direction)
    {
        Transform island = GetIsland(index);
        if (island == null)
        {
            return;
        }

        transform.DOMove(CenteredPosition(island), moveDuration).SetEase(Ease.OutBack);
    }

    public void SelectIslandWithoutAnimation(int index)
    {
        Transform island = GetIsland(index);
        if (island != null)
        {
            transform.position = CenteredPosition(island);
        }
    }

    private Transform GetIsland(int index)
    {
        int i = 0;
        foreach (Transform island in transform)
        {
            if (i++ == index)
            {
                return island;
            }
        }
        return null;
    }

    private Vector3 CenteredPosition(Transform island)
    {
        Vector3 position = transform.position;
        position.x += transform.parent.position.x - island.position.x;
        return position;
    }
}
