/*
 * Picks a random index with probability weight/total by walking a running sum. A zero or negative
 * total falls back to a uniform pick.
 */
using System.Collections.Generic;

/// <summary>
/// 权重随机
/// </summary>
public class QuanZhongClass
{
    /// <summary>
    /// 按权重随机取一个下标：权重越大越容易取到；权重全为0时等概率
    /// </summary>
    public static int theOne_QuanZhong(List<int> weights)
    {
        int total = 0;
        for (int i = 0; i < weights.Count; i++)
            total += weights[i];
        if (total <= 0)
            return UnityEngine.Random.Range(0, weights.Count);
        // Weights [2,0,3] give r from 0 to 4. An r of 0 or 1 returns index 0, and 2 to 4 returns
        // index 2.
        int r = UnityEngine.Random.Range(0, total);
        int cur = 0;
        for (int i = 0; i < weights.Count; i++)
        {
            cur += weights[i];
            if (r < cur)
                return i;
        }
        return weights.Count - 1;
    }
}
