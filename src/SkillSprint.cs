/*
 * This is a dash skill. Once cast, each update moves the unit forward at mSpeed until mTime
 * reaches mDuration, and damages each creature in mCreatures that comes within mInfluence of the
 * unit. A per-cast set limits every creature to one hit per dash. When the time is used up, it
 * calls Finish and then Over.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 冲刺技能
/// </summary>
public class SkillSprint : Skill
{
    public SkillSprint(Unit u) : base(u)
    {
        mSpellAnimationName = "Skill_DaggerCharge";
        mInfluence = 1.0f;
        id = "Skill_SkillSprint";
        describe = "SkillDes_SkillSprint";
        maxLevel = 10;
        coin = new int[] { 50, 150, 350, 650, 1250, 1650, 2000, 2400, 2800, 3000 };
        crystal = new int[] { 0, 0, 0, 0, 0, 15, 25, 35, 45, 60 };
    }

    protected override void OnStartSpell()
    {
        // A fresh set and timer per cast, so each enemy can be hit once per dash but again on the
        // next dash.
        mCheckSet = new HashSet<Entity>();
        mTime = 0f;
    }

    private HashSet<Entity> mCheckSet;
    private float mTime;
    /// <summary>
    /// The dash lasts 0.3 s at 20 units per second, which covers about 6 units.
    /// </summary>
    private float mDuration = 0.3f;
    private float mSpeed = 20.0f;
    protected override void OnUpdate()
    {
        if (IsOver()) return;
        if (mTime < mDuration)
        {
            mTime += Time.fixedDeltaTime;
            mUnit.transform.Translate(mUnit.transform.forward * Time.fixedDeltaTime * mSpeed, Space.World);
            foreach (Entity e in mCreatures)
            {
                // A creature already in mCheckSet is skipped even while it stays in range.
                if (Vector3.Distance(e.transform.position, mUnit.transform.position) < mInfluence && !mCheckSet.Contains(e))
                {
                    (e as Creature).OnDamage(mUnit, 20.0f, DamageType.Physics);
                    mCheckSet.Add(e);
                }
            }
        }
        else
        {
            Finish();
            Over();
        }
    }
}
