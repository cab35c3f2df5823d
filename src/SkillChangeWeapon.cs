using UnityEngine;

/// <summary>
/// 换武器: brings the stowed weapon to hand, then ends.
/// </summary>
public class SkillChangeWeapon : Skill
{
    public SkillChangeWeapon(Unit u) : base(u)
    {
        id = "Skill_SkillChangeWeapon";
        describe = "SkillDes_SkillChangeWeapon";
    }

    protected override void OnStartSpell()
    {
        ((Human)mUnit).ChangeWeapon();
    }
}
