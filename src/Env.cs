/*
 * Holds one scenery placement: prefab name, X and Z position, and Y rotation in degrees.
 */
using UnityEngine;

[System.Serializable]	
public struct Env
{
    public string name;

    public float x;
    public float z;

    public int angle;

    public Env(string name, float x, float z, int angle)
    {
        this.name = name;
        this.x = x;
        this.z = z;
        this.angle = angle;
    }
}
