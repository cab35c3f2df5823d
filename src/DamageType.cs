/// <summary>
/// Passed to OnDamage. Creature subtracts the damage whatever the type.
/// </summary>
public enum DamageType
{
    Physics,//物理伤害
}
