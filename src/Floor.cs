/*
 * Pairs a floor piece name with an integer angle.
 */
using UnityEngine;

[System.Serializable]	
public struct Floor
{


    public string name;

    public int angle;

    public Floor(string name, int angle)
    {
        this.name = name;
        this.angle = angle;
    }

}
