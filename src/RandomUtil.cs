/*
 * Draws distinct random ints by taking each pick out of a pool that holds the whole range.
 */
using System.Collections.Generic;
using UnityEngine;

public static class RandomUtil
{
    /// <summary>
    /// Returns count distinct ints from [min, max).
    /// </summary>
    public static int[] MultiRandom(int min, int max, int count)
    {
        List<int> pool = new List<int>();
        for (int i = min; i < max; i++)
        {
            pool.Add(i);
        }

        // count must be at most max - min. Example: min 2, max 5 gives the pool {2,3,4}, and count
        // 2 returns two different values from it.
        int[] result = new int[count];
        for (int i = 0; i < count; i++)
        {
            int k = Random.Range(0, pool.Count);
            result[i] = pool[k];
            pool.RemoveAt(k);
        }
        return result;
    }
}
