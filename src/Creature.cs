using UnityEngine;

/// <summary>
/// An entity with HP.
/// </summary>
public class Creature : Entity
{
    protected float mHP;

    public virtual void OnDamage(Unit src, float damage, DamageType type)
    {
        mHP -= damage;
    }
}
