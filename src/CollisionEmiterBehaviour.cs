/*
 * Reports each 2D collision of this object as a new input-context entity carrying the linked
 * entity's id and the collision.
 */
using UnityEngine;
using Entitas;

public class CollisionEmiterBehaviour: BaseBehaviour
{
    public override void Init()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        Contexts.sharedInstance.input.CreateEntity().AddCollision(_link.entity.entityId.value, collision);
    }
}
