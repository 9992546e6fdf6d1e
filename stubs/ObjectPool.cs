// Stand-in for the object pool that the game's scripts use (outside code that no registry serves).
// Spawn takes an inactive instance from the prefab's pool, or makes one, places it and activates it;
// Recycle deactivates it and gives it back. Instances ended by a scene load are dropped.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ObjectPoolExtensions
{
    private static readonly Dictionary<GameObject, Stack<GameObject>> pools = new Dictionary<GameObject, Stack<GameObject>>();
    private static readonly Dictionary<GameObject, GameObject> prefabs = new Dictionary<GameObject, GameObject>();

    private static Stack<GameObject> Pool(GameObject prefab)
    {
        pools.TryGetValue(prefab, out Stack<GameObject> pool);
        pools[prefab] = new Stack<GameObject>((pool ?? new Stack<GameObject>()).Where(o => o).Reverse());
        return pools[prefab];
    }

    private static GameObject Make(GameObject prefab)
    {
        GameObject obj = Object.Instantiate(prefab);
        prefabs[obj] = prefab;
        return obj;
    }

    public static void CreatePool(GameObject prefab, int size)
    {
        Stack<GameObject> pool = Pool(prefab);
        while (pool.Count < size)
        {
            GameObject obj = Make(prefab);
            obj.SetActive(false);
            pool.Push(obj);
        }
    }

    public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component
    {
        Stack<GameObject> pool = Pool(prefab.gameObject);
        GameObject obj = pool.Count > 0 ? pool.Pop() : Make(prefab.gameObject);
        obj.transform.position = position;
        obj.transform.rotation = rotation;
        obj.SetActive(true);
        return obj.GetComponent<T>();
    }

    public static T Spawn<T>(this T prefab, Vector3 position) where T : Component
    {
        return prefab.Spawn(position, prefab.transform.rotation);
    }

    public static void Recycle(this GameObject obj)
    {
        if (!prefabs.TryGetValue(obj, out GameObject prefab))
        {
            Object.Destroy(obj);
            return;
        }
        obj.SetActive(false);
        Pool(prefab).Push(obj);
    }
}
