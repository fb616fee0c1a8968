using UnityEngine;

/// <summary>
/// This class simply destroys itself after a certain life lifetime has passed
/// this is useful for sprites and such so we don't have to care see the details.
/// </summary>
public class SpriteLifetime : MonoBehaviour
{
    [SerializeField]
    private float lifetime;

    void Start()
    {
        // lifetime is in seconds, counted from Start.
        Destroy(gameObject, lifetime);
    }
}
