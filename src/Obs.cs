/*
 * Holds one obstacle placement: prefab name, lane index into GameAttribute.lanePos, Z and Y
 * position, and Y rotation in degrees.
 */
using UnityEngine;
[System.Serializable]	
public struct Obs
{
    public string name;

    public int lane;

    public float posZ;
    public float posY;

    public int angle;

    public Obs(string name, int lane, float posZ, float posY, int angle)
    {
        this.name = name;
        this.lane = lane;
        this.posZ = posZ;
        this.posY = posY;
        this.angle = angle;
    }
}
