/*
 * Base for view components: Awake caches the sibling ViewController and EntityLink, and Init runs
 * whenever the controller raises OnInit while the component is enabled.
 */
using UnityEngine;

public abstract class BaseBehaviour : MonoBehaviour
{
    protected EntityLink _link;
    protected ViewController _viewController;

    /// <summary>
    /// Overrides must call base.Awake, because OnEnable subscribes through _viewController and
    /// would throw if it were never set.
    /// </summary>
    public virtual void Awake()
    {
        _viewController = GetComponent<ViewController>();
        _link = GetComponent<EntityLink>();
    }

    public virtual void OnEnable()
    {
        _viewController.OnInit += Init;
    }

    public virtual void OnDisable()
    {
        _viewController.OnInit -= Init;
    }

    public abstract void Init();
}
