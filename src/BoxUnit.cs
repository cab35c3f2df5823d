using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A box of items; whoever takes it gets what is inside.
/// </summary>
public class BoxUnit : ItemUnit
{
    public List<ItemUnit> items = new List<ItemUnit>();

    public List<ItemUnit> GetItem() { return items; }
}
