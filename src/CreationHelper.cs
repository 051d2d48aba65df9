/*
 * Loads a prefab from Resources by path and instantiates it, then wraps that in typed helpers that
 * either place the clone in world space or put it under a parent. When the prefab is missing,
 * SpawnGameObject logs an error and every helper returns null instead of throwing.
 */
using UnityEngine;

public static class CreationHelper
{
    public static GameObject SpawnGameObject(string path)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        if (!prefab)
        {
            Debug.LogError("CreationHelper: no prefab at Resources/" + path);
            return null;
        }
        return (GameObject)Object.Instantiate(prefab);
    }

    public static T Spawn<T>(string path) where T : Component
    {
        GameObject go = SpawnGameObject(path);
        // GetComponent looks only at the clone's root object, so T must sit there or the result is
        // null.
        return go ? go.GetComponent<T>() : null;
    }

    public static T Spawn<T>(string path, Vector3 position) where T : Component
    {
        T result = Spawn<T>(path);
        if (result) result.transform.position = position;
        return result;
    }

    public static T SpawnLocal<T>(string path, Transform parent) where T : Component
    {
        T result = Spawn<T>(path);
        // Passing false keeps the prefab's local position, rotation and scale, so they become
        // offsets from the parent.
        if (result) result.transform.SetParent(parent, false);
        return result;
    }

    public static T SpawnLocal<T>(string path, Transform parent, Vector3 localPosition) where T : Component
    {
        T result = SpawnLocal<T>(path, parent);
        if (result) result.transform.localPosition = localPosition;
        return result;
    }
}
