using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A unit's skill. A cast starts the cooldown; the skill runs until Finish and Over mark its end.
/// </summary>
public class Skill
{
    public string id;
    public string describe;
    public int maxLevel;
    public int[] coin;
    public int[] crystal;

    protected Unit mUnit;
    protected string mSpellAnimationName;
    protected float mInfluence;
    /// <summary>The entities that the cast may hit.</summary>
    protected List<Entity> mCreatures = new List<Entity>();
    /// <summary>Seconds between casts.</summary>
    protected float mCoolTime = 1f;
    private float mCurrentCoolTime;
    // A skill that was never cast counts as ended.
    private bool mIsFinish = true;
    private bool mIsOver = true;

    public Skill(Unit unit)
    {
        mUnit = unit;
    }

    public void Spell(Vector3 vec3)
    {
        mIsFinish = false;
        mIsOver = false;
        mCurrentCoolTime = mCoolTime;
        FSM fsm = mUnit.GetFSM();
        mCreatures = fsm.GetEntitys(FSM.ListType.Creature).FindAll(e => fsm.CanAttackUnit(e as Unit));
        if (mSpellAnimationName != null)
            mUnit.ForceRunAnimation(mSpellAnimationName, 0.05f);
        OnStartSpell();
    }

    /// <summary>The owner's tick, each fixed step: the cooldown counts down to 0.</summary>
    public void Update()
    {
        if (mCurrentCoolTime > 0)
            mCurrentCoolTime = Mathf.Max(0f, mCurrentCoolTime - Time.fixedDeltaTime);
        OnUpdate();
    }

    protected virtual void OnStartSpell()
    {
    }

    /// <summary>A skill that adds nothing ends on its first update.</summary>
    protected virtual void OnUpdate()
    {
        Finish();
        Over();
    }

    public virtual void OnEventTrigger(string actionName)
    {
    }

    public void Finish() { mIsFinish = true; }
    public void Over() { mIsOver = true; }
    public bool IsFinish() { return mIsFinish; }
    public bool IsOver() { return mIsOver; }
    public float GetCurrentCoolTime() { return mCurrentCoolTime; }
}
