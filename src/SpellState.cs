/*
 * Runs one skill: Spell stores and starts it, animation events go to it, and Reason returns the
 * unit to idle once it is over or finished; Spell must come before both, as mSkill starts null.
 */
using UnityEngine;

public class SpellState : FSMState
{
    private Skill mSkill;
    public SpellState(Unit unit) : base(unit)
    {

    }
    public override void Reason()
    {
        if (mSkill.IsOver() || mSkill.IsFinish())
        {
            mUnit.GetFSM().Idle();
        }
    }
    public override void Act()
    {

    }
    public void Spell(Skill skill, Vector3 vec3 = default(Vector3))
    {
        mCurrentState = StateType.Spell;
        mSkill = skill;
        mSkill.Spell(vec3);
    }
    public override void OnEventTrigger(string actionName)
    {
        mSkill.OnEventTrigger(actionName);
    }
    public override void Cancel()
    {
         
    }
}
