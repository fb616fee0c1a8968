/*
 * Wraps UnityEngine.Random with lazy seeding. The first Range call after creation or SetSeed
 * applies Seed, and a Seed of 0 means a random seed is picked.
 */
using Jalvinix.Common;
using System;
using UnityEngine;

public class RandomGenerator : Singleton<RandomGenerator>
{

    [SerializeField]
    private int Seed;

    private bool seeded = false;

    public void SetSeed(int seed)
    {
        Seed = seed;
        // Clearing seeded makes the next Range call reinitialise the global generator with this
        // seed.
        seeded = false;
    }

    void CheckInstances()
    {
        if (!seeded)
        {
            if (Seed == 0)
            {
                Seed = UnityEngine.Random.Range(int.MinValue, int.MaxValue);
            }
            // Sets the global Unity generator, so every UnityEngine.Random user shares this
            // sequence.
            UnityEngine.Random.InitState(Seed);
            seeded = true;
        }
    }

    public float Range(float lower, float higher)
    {
        CheckInstances();
        return UnityEngine.Random.Range(lower, higher);
    }

    public int Range(int lower, int higher)
    {
        CheckInstances();
        // The integer overload excludes higher, while the float overload can return it.
        return UnityEngine.Random.Range(lower, higher);
    }
}
