using UnityEngine;

/// <summary>
/// A kill notice, shown for count seconds.
/// </summary>
public class KillInfo
{
    public float count;
    public GameObject obj;
}
