using UnityEngine;

public class Utils
{
    /// <summary>Uniform from 0 to 1.</summary>
    public static float getRandom()
    {
        return Random.value;
    }

    /// <summary>The nearest active child of parent, of that name when one is given; else null.</summary>
    public static Transform FindNearestTransform(Vector3 pos, Transform parent, string name = null)
    {
        Transform nearest = null;
        float nearestDistance = float.MaxValue;
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (!child.gameObject.activeSelf || (name != null && child.name != name))
                continue;
            float distance = Vector3.Distance(pos, child.position);
            if (distance < nearestDistance)
            {
                nearestDistance = distance;
                nearest = child;
            }
        }
        return nearest;
    }
}
