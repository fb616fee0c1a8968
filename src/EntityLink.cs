/*
 * Binds a GameObject to one Entitas entity and its context. Link retains the entity with this
 * component as its owner and Unlink releases it. Linking while already linked, or unlinking while
 * unlinked, throws. The extension methods add the component on demand and forward to it.
 */
using System;
using UnityEngine;
using Entitas;

public class EntityLink : MonoBehaviour
{
    Entity _entity;
    public Entity entity { get { return _entity; } }

    Context _context;
    public Context context { get { return _context; } }


    public void Link(Entity entity, Context context)
    {
        if (_entity != null)
        {
            throw new Exception("EntityLink is already linked to " + _entity + "!");
        }
        _entity = entity;
        _context = context;
        _entity.Retain(this);
    }

    public void Unlink()
    {
        if (_entity == null)
        {
            throw new Exception("EntityLink is already unlinked!");
        }
        _entity.Release(this);
        _entity = null;
        _context = null;
    }
}

public static class EntityLinkExtension
{
    public static EntityLink GetEntityLink(this GameObject gameObject)
    {
        return gameObject.GetComponent<EntityLink>();
    }

    public static EntityLink Link(this GameObject gameObject, Entity entity, Context context)
    {
        var link = gameObject.GetEntityLink();
        if (link == null)
        {
            link = gameObject.AddComponent<EntityLink>();
        }
        link.Link(entity, context);
        return link;
    }

    public static void Unlink(this GameObject gameObject)
    {
        // Throws a NullReferenceException if the object has no EntityLink.
        gameObject.GetEntityLink().Unlink();
    }
}
