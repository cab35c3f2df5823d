/*
 * Carries a spawn record made of an id, a world position and an optional string array. The
 * two-argument constructor leaves the array null.
 */
using UnityEngine;

public struct SpwInfo
{
    public SpwInfo(string newid, Vector3 newpos)
    {
        tid = newid;
		pos = newpos;
		getvalue = null;
    }
    public SpwInfo(string newid, string[] newvalue,Vector3 newpos)
    {
        tid = newid;
        getvalue = newvalue;
        pos = newpos;
    }

    public string[] getvalue;
    public string tid;
    public Vector3 pos;
}
