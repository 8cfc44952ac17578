// Stand-in for SimplePool: Spawn reuses a despawned copy of the prefab (made active again) or instantiates one; Despawn deactivates it for reuse.
using System.Collections.Generic;
using UnityEngine;

public static class SimplePool
{
    static readonly Dictionary<GameObject, Stack<GameObject>> pools = new Dictionary<GameObject, Stack<GameObject>>();
    // 生成出来的物体 -> 它的预制体
    static readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();

    public static GameObject Spawn(GameObject prefab)
    {
        Stack<GameObject> pool;
        if (pools.TryGetValue(prefab, out pool))
        {
            while (pool.Count > 0)
            {
                GameObject obj = pool.Pop();
                if (obj == null)
                {
                    prefabOf.Remove(obj);
                    continue;
                }
                obj.SetActive(true);
                return obj;
            }
        }
        GameObject copy = Object.Instantiate(prefab);
        prefabOf[copy] = prefab;
        return copy;
    }

    public static void Despawn(GameObject obj)
    {
        if (obj == null) return;
        GameObject prefab;
        if (!prefabOf.TryGetValue(obj, out prefab))
        {
            // 不是池里生成的：只隐藏
            obj.SetActive(false);
            return;
        }
        obj.SetActive(false);
        Stack<GameObject> pool;
        if (!pools.TryGetValue(prefab, out pool))
            pools[prefab] = pool = new Stack<GameObject>();
        if (!pool.Contains(obj)) pool.Push(obj);
    }
}
