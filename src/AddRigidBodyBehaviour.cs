/*
 * Caches this object's Rigidbody2D on Awake and stores it on the linked entity when the view
 * initializes.
 */
using UnityEngine;

public class AddRigidBodyBehaviour : BaseBehaviour
{
    Rigidbody2D _rigidBody;

    public override void Awake()
    {
        base.Awake();
        _rigidBody = GetComponent<Rigidbody2D>();
    }

    public override void Init()
    {
        _link.entity.AddRigidBody2D(_rigidBody);
    }
}
