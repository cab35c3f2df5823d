using UnityEngine;

public class Weapon : ItemUnit
{
    /// <summary>The attack skill that the weapon casts.</summary>
    public SkillEnum skill;
    public float attackRange = 2f;
}
