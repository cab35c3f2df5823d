using UnityEngine;

/// <summary>
/// A heal item, used up when taken.
/// </summary>
public class ConsumeUnit : ItemUnit
{
    public float value = 50f;
}
