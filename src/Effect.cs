/*
 * Makes effect objects from Resources/Effect. GetEffectObj gives a new one for the caller to place
 * and remove; Play puts one at a place, optionally under a parent, and it removes itself when its
 * particles are done.
 */
using UnityEngine;

public class Effect
{
    public static GameObject GetEffectObj(string name)
    {
        GameObject obj = GameObject.Instantiate(Resources.Load<GameObject>("Effect/" + name));
        obj.name = name;
        return obj;
    }

    public static void Play(string name, Vector3 pos)
    {
        Play(name, pos, null);
    }

    public static void Play(string name, Vector3 pos, Transform parent)
    {
        GameObject obj = GetEffectObj(name);
        obj.transform.position = pos;
        if (parent != null)
        {
            obj.transform.SetParent(parent);
        }
        obj.AddComponent<AutoDestroy>();
    }
}
