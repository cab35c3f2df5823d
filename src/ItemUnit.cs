using UnityEngine;

/// <summary>
/// An item on the map that a human may take.
/// </summary>
public class ItemUnit : Entity
{
    public bool canCollect = true;
    private Unit mOwner;

    public Unit GetOwner() { return mOwner; }

    /// <summary>The taker owns the item, which leaves the map's holders.</summary>
    public void SetOwner(Unit owner)
    {
        mOwner = owner;
        transform.SetParent(owner.transform);
    }
}
