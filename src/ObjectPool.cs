/*
 * Keeps the run's scenery, obstacles and special objects for reuse. A Get gives an active object
 * named exactly its key: an inactive one of that key again (after Unit.Reset), or a new one from
 * Resources/Scene/Env, Scene/Obs or Scene/Spe. RecoveryAll puts every object back.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool
{
    private static Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();
    private static Transform root;

    public static void Init()
    {
        if (root == null)
        {
            root = new GameObject("ObjectPool").transform;
        }
    }

    public static GameObject GetEnvObj(string key)
    {
        return Get("Scene/Env/", key);
    }

    public static GameObject GetObsObj(string key)
    {
        return Get("Scene/Obs/", key);
    }

    public static GameObject GetSpeObj(string key)
    {
        return Get("Scene/Spe/", key);
    }

    private static GameObject Get(string folder, string key)
    {
        List<GameObject> list;
        if (!pool.TryGetValue(folder + key, out list))
        {
            list = new List<GameObject>();
            pool[folder + key] = list;
        }
        foreach (GameObject go in list)
        {
            if (go != null && !go.activeSelf)
            {
                go.SetActive(true);
                foreach (Unit unit in go.GetComponents<Unit>())
                {
                    unit.Reset();
                }
                return go;
            }
        }
        GameObject obj = GameObject.Instantiate(Resources.Load<GameObject>(folder + key));
        obj.name = key;
        obj.transform.SetParent(root);
        list.Add(obj);
        return obj;
    }

    public static void RecoveryAll()
    {
        foreach (List<GameObject> list in pool.Values)
        {
            foreach (GameObject go in list)
            {
                if (go == null)
                {
                    continue;
                }
                foreach (Unit unit in go.GetComponents<Unit>())
                {
                    unit.Recovery();
                }
                go.SetActive(false);
            }
        }
    }
}
