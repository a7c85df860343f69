/*
 * Keeps one stack of inactive instances per prefab, keyed by the prefab's instance id. Instantiate
 * pops a live one or makes a new one and tags its PoolHandler with that id. Destroy runs the
 * handler's destroy step, deactivates the object and pushes it back.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses the instances of prefabs: Destroy returns an instance, the next Instantiate of the same
/// prefab hands it out again. Each pooled object carries a PoolHandler.
/// </summary>
public static class Pool
{
    static readonly Dictionary<int, Stack<GameObject>> free = new Dictionary<int, Stack<GameObject>>();

    public static GameObject Instantiate(GameObject prefab)
    {
        GameObject go = null;
        Stack<GameObject> stack;
        if (free.TryGetValue(prefab.GetInstanceID(), out stack))
        {
            // Objects destroyed outside the pool compare equal to null, so they are popped and
            // skipped here.
            while (go == null && stack.Count > 0)
                go = stack.Pop();
        }

        if (go != null)
        {
            go.transform.SetParent(null);
            go.SetActive(true);
            go.GetComponent<PoolHandler>().DoAwake(false);
            return go;
        }

        go = Object.Instantiate(prefab);
        PoolHandler handler = go.GetComponent<PoolHandler>() ?? go.AddComponent<PoolHandler>();
        // This id tells Destroy which stack the object goes back to.
        handler.prefabInstanceId = prefab.GetInstanceID();
        go.SetActive(true);
        handler.DoAwake(true);
        return go;
    }

    public static GameObject Instantiate(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        GameObject go = Instantiate(prefab);
        go.transform.position = position;
        go.transform.rotation = rotation;
        return go;
    }

    public static void Destroy(GameObject go)
    {
        PoolHandler handler = go.GetComponent<PoolHandler>();
        if (handler == null)
        {
            // An object not made through the pool is destroyed for good.
            Object.Destroy(go);
            return;
        }

        handler.DoDestroy();
        go.SetActive(false);

        Stack<GameObject> stack;
        if (!free.TryGetValue(handler.prefabInstanceId, out stack))
            free[handler.prefabInstanceId] = stack = new Stack<GameObject>();
        // A second Destroy of the same object doesn't push it twice, so it can't be handed out to
        // two callers.
        if (!stack.Contains(go))
            stack.Push(go);
    }
}
