using UnityEngine;
/// <summary>
/// None is zero, so an unset field reads as no skill.
/// </summary>
public enum SkillEnum
{
    None = 0,
    SkillSprint = 1, //冲刺
    SkillFireCircle = 2,//火焰环绕
    SkillRoll = 3,//翻滚
    SkillChangeWeapon = 4,//换配件
    AttackEmpty = 5,//空手平砍
    AttackShield = 6,//盾牌防御
    AttackDaggerCharge = 7,//短剑冲刺
    AttackSingleNormal = 8,//直剑众生攻击
    AttackHeavyStrike = 9,//重剑重斩
    AttackBow = 10, //无限制连射仿UZI
    AttackLanceNormal = 11,//枪连续普通攻击
}
