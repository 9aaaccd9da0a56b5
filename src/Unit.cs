/*
 * Base class for level units, with empty virtual hooks for Birth, Reset, Destroy and Recovery.
 * Subclasses override the hooks they need, and calls to hooks that are not overridden do nothing.
 */
using UnityEngine;

public class Unit : MonoBehaviour
{
    virtual public void Birth(Vector3 pos, Quaternion rotation)
    {
    }

    virtual public void Reset()
    {
    }

    virtual public void Destroy()
    {
    }

    virtual public void Recovery()
    {
    }
}
