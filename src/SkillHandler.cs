using UnityEngine;

public class SkillHandler
{
    /// <summary>
    /// The human's own skill for the value, made once and kept by the human so its cooldown holds.
    /// </summary>
    public static Skill GetSkillByEnum(SkillEnum skillEnum, Human human)
    {
        Skill skill;
        if (human.skills.TryGetValue(skillEnum, out skill))
            return skill;
        switch (skillEnum)
        {
            case SkillEnum.SkillSprint:
                skill = new SkillSprint(human);
                break;
            case SkillEnum.SkillChangeWeapon:
                skill = new SkillChangeWeapon(human);
                break;
            default:
                skill = new Skill(human);
                skill.id = "Skill_" + skillEnum;
                skill.describe = "SkillDes_" + skillEnum;
                break;
        }
        human.skills[skillEnum] = skill;
        return skill;
    }
}
