/*
 * Base view component for an entity's GameObject. TriggerInit activates the object and raises
 * OnInit, and Link ties the object to an Entitas entity. The properties read its local position,
 * child renderers and 2D colliders afresh on every access.
 */
using UnityEngine;
using Entitas;

public class ViewController : MonoBehaviour {
    public delegate void Init(); // delegate
    public event Init OnInit; // event

    public Vector3 position {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    public virtual void TriggerInit () {
        // Activation comes first, so OnInit handlers run on an active object.
        gameObject.SetActive (true);
        if (OnInit != null) {
            OnInit ();
        }
    }

    public virtual void Link (Entity entity, Context context) {
        gameObject.Link (entity, context);
    }

    public Renderer[] renderers {
        get { return gameObject.GetComponentsInChildren<Renderer> (); }
    }

    public BoxCollider2D ViewBoxCollider {
        get { return gameObject.GetComponent<BoxCollider2D> (); }
    }

    public CircleCollider2D ViewCircleCollider {
        get { return gameObject.GetComponent<CircleCollider2D> (); }
    }


}
